/*
 * Keeps one audio holder alive across scene loads, reached through the static instance; any
 * duplicate is destroyed on Awake.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;
	public AudioSource bgMusic;
	public AudioSource click;
	public AudioSource error;
	public AudioSource cheers;
	public int adCounter;
	private void Awake()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () 
	{
		
	}
}
