/*
 * Drives a helicopter sequence: a delayed landing trigger, a switch through three cameras, a
 * hand-off of members to the bus, and then bezier path movement in place of the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeliEvents : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public Animator HeliAnimator;


	public void StartLanding()
	{
		StartCoroutine(LandingStarted());
	}

	IEnumerator LandingStarted()
	{
		yield return new WaitForSeconds(1);
		HeliAnimator.SetTrigger("Start Landing");
	}

	public void TurnOnCam2()
	{
		cam1.SetActive(false);
		cam2.SetActive(true);
	}

	public void TurnOnCam3()
	{
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(true);
	}

	public void DropMembers()
	{
		BusScript.instance.EnableMembersPick(1);
		cam3.SetActive(false);
	}

	public void GoBackHeli()
	{
		// The Animator is turned off first so it no longer drives the transform that the path
		// mover takes over.
		GetComponent<Animator>().enabled = false;
		GetComponent<SWS.bezierMove>().enabled = true;
	}
}
