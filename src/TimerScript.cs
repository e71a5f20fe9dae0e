/*
 * Counts a level's time limit down once per real second, draining a fill image and starting a beep
 * in the last ten seconds. Update starts a one-second Timer coroutine whenever none is waiting.
 * When time reaches zero, Update fails the level and freezes the car.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TimerScript : MonoBehaviour 
{
	public float time;
	public bool isTimeStarted;
	public Image timersBG;
	public float convertedTime;
	bool tickWaiting;
	public static TimerScript instance;
	public float[] LevelTimers;
	public AudioSource beepSound;
	bool beepStarted;
	public Text timeLeft;
	public float min;
	public float sec;

	// Use this for initialization
	void Start ()
	{
		// The limit is looked up by the level index from GameManager, so LevelTimers needs an
		// entry for every level.
		time = LevelTimers[GameManager.instance.levelToLoad];
		if(instance == null)
		{
			instance = this;
		}
		// Fill removed per tick; a 60-second limit drains 1/60 of the image each second, so the
		// image empties as time reaches zero.
		convertedTime = 1/time;
	}

	void Update()
	{
            // tickWaiting stays set while a tick is waiting, so only one Timer coroutine
            // runs at a time.
            if (isTimeStarted && !tickWaiting)
            {
                StartCoroutine(Timer());
            }

            if (time == 0 && isTimeStarted)
            {
                isTimeStarted = false;
                GamePlayManager.instance.LevelFail();
                beepSound.Stop();
                FindObjectOfType<RCC_CarControllerV3>().GetComponent<Rigidbody>().isKinematic = true;
            }
	}


	IEnumerator Timer()
	{
		if(isTimeStarted)
		{
			tickWaiting = true;
			yield return new WaitForSecondsRealtime(1);
			timersBG.fillAmount -= convertedTime;
			time--;
		if(time <= 10 && !beepStarted)
		{
			beepStarted = true;
			StartBeep();
		}
			tickWaiting = false;
		}
	}

	public void GetTimeLeft()
	{
		 // Works from elapsed time, not remaining time: with a 90 s limit and 15 s left, 75 s have
		 // elapsed, giving 1 minute and 15 seconds.
		 min = Mathf.Floor ((LevelTimers[GameManager.instance.levelToLoad] - time) / 60);
		 sec =(LevelTimers[GameManager.instance.levelToLoad] - time)%60;
		if(sec>59)
		{
			sec = 59;
		}
		GamePlayManager.instance.timeLeft.text = string.Format ("{00:00}:{1:00}",min, sec); 

	}

	public void StartBeep()
	{
		beepSound.Play();
	}
	public void StopBeep()
	{
		beepSound.Stop();
	}
}
