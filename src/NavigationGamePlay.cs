/*
 * Runs gameplay-scene UI: a siren toggle, a blur that Update eases in or out while DoBlur or
 * DoUnblur holds the request, a rate-us panel shown and hidden together with that blur, and a
 * faded return to the menu. An "isMusicOn" value of 0, which is also what PlayerPrefs returns for
 * an unset key, starts the gameplay music and stops the shared background music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class NavigationGamePlay : MonoBehaviour {


	public Button sirenButton;
	/// <summary>
	/// Tracks siren state so each Siren call flips the animation trigger and the sound together.
	/// </summary>
	bool isSirenOn;
	public AudioSource SirenSound;

	public AudioSource gamePlayMusic;

	public static NavigationGamePlay instance;

	public float speedToUnBlur, speedToBlur, lerpBlur;
	public bool blurNow,UnblurNow;
	public Material blurMat;
	public Image blurBG;
	public DOTweenAnimation areYouEnjoyingPanel;

	public string rateLink;


	void Start(){

		if (NavigationGamePlay.instance == null) {

			NavigationGamePlay.instance = this;

		}


		if (PlayerPrefs.GetInt ("isMusicOn") == 0) {
			gamePlayMusic.Play ();
			SoundManager.instance.bgMusic.Stop ();


		}


	}//void Start(){


	void Update(){


		// Lerp only approaches its target, so the 0.1 and 3.4 cutoffs end the easing near 0 and
		// 3.5.
		if (UnblurNow && !blurNow && lerpBlur>0.1f) {

			lerpBlur = Mathf.Lerp (lerpBlur, 0f, speedToUnBlur * Time.deltaTime);
			blurMat.SetFloat ("_Size", lerpBlur);
		}


		if (!UnblurNow && blurNow && lerpBlur<3.4f) {

			lerpBlur = Mathf.Lerp (lerpBlur, 3.5f, speedToBlur * Time.deltaTime);
			blurMat.SetFloat ("_Size", lerpBlur);
		}


	}//void Update(){



	public void Siren(){

		if (!isSirenOn) {

			sirenButton.gameObject.GetComponent<Animator> ().SetTrigger ("Siren On");
			isSirenOn = true;
			SirenSound.Play ();

		} else if (isSirenOn) {

			sirenButton.gameObject.GetComponent<Animator> ().SetTrigger ("Siren Off");
			isSirenOn = false;
			SirenSound.Stop ();
		}


	}//	public void Siren(){

	public void GoToMenu(){

		GameObject.Find("Fade Outgoing").GetComponent <Animator>().SetTrigger ("Fade Outgoing");
		StartCoroutine (GotoHERE ("Menu"));
	}


	/// <summary>
	/// Waits in real time, so the 0.8 s delay still runs if Time.timeScale is 0.
	/// </summary>
	IEnumerator GotoHERE(string sceneName){

		yield return new WaitForSecondsRealtime (0.8f);
		SceneManager.LoadScene (sceneName);
	}

	public void DoBlur(){

		blurNow = true;
		UnblurNow = false;
		blurBG.GetComponent<Image> ().raycastTarget = true;


	}//public void DoBlur(){

	public void DoUnblur(){

		blurNow = false;
		UnblurNow = true;
		blurBG.GetComponent<Image> ().raycastTarget = false;

	}//public void DoUnblur(){


	public void ShowEnjoyingPanel(){

		DoBlur ();
		areYouEnjoyingPanel.DORestartById ("Show Rate Us");


	}//	public void ShowEnjoyingPanel(){


	public void HideEnjoyingPanel(){

		DoUnblur ();
		areYouEnjoyingPanel.DORestartById ("Hide Rate Us");

	}//public void HideEnjoyingPanel(){


	/// <summary>
	/// Stores "Rated" as 1 before closing the panel and opening rateLink.
	/// </summary>
	public void RateNow(){

		PlayerPrefs.SetInt ("Rated", 1);
		DoUnblur ();
		areYouEnjoyingPanel.DORestartById ("Hide Rate Us");
		Application.OpenURL (rateLink);


	}//	public void RateNow(){





}//public class NavigationGamePlay : MonoBehaviour {
