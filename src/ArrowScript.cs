/*
 * Scrolls the renderer's texture left along its x offset by speed per second.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
	public float speed;
	void Update() 
	{
		GetComponent<Renderer>().material.mainTextureOffset -= new Vector2(speed * Time.deltaTime, 0);	
	}
}
