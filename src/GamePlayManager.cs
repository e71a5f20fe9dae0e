/*
 * Runs one level of the game scene. On start it activates the chosen bus, moves the bus and the
 * pick and drop stations to the points for the current level, and points the RCC camera at that
 * bus. The fail, complete and pause handlers mute the engine, silence the siren and timer beep,
 * and show their animated panels. Unless the "Ads Removed" preference key exists, they also show
 * an interstitial and move the banner to the top left. Completion and rewarded ads add 500 to the
 * "Cash" preference. The scene-change methods fade out, reset the time scale and load a scene
 * after 0.8 real seconds.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
	/// <summary>
	/// Only the first Awake sets this; later copies leave it as it is.
	/// </summary>
	public static GamePlayManager instance;

	/// <summary>
	/// Indexed by GameManager's selectedBus plus one, so bus choice 0 uses element 1 and element 0
	/// is never activated here.
	/// </summary>
	public GameObject[] Buses;
	/// <summary>
	/// The spawn and station point arrays are indexed directly by levelToLoad, so each needs an
	/// entry at every level number that can be loaded.
	/// </summary>
	public Transform[] busSpawnPoints;
	public Transform[] dropStationPoints;
	public Transform[] pickStationPoints;
	public Transform[] stopPointsPositions;
	public GameObject stationPickGO;
	public GameObject stationDropGO;
	public GameObject stopGO;

	public Animator FailPanelAniamtor;
	public Animator CompletePanelAnimator;
	public Animator PausePanelAnimator;

	private bool beepWasPlaying = false;
	private bool sirenWasPlaying = false;

	/// <summary>
	/// ResumeGame restarts the timer only while this is true.
	/// </summary>
	public bool gameIsStarted;
	public DOTweenAnimation resumeBtn;
	public DOTweenAnimation restartBtn;
	public DOTweenAnimation homeBtn;
	public DOTweenAnimation rateBtn;
	public DOTweenAnimation moreBtn;
	public Text cashEarned;

	bool heyzaponce;
	public Animator adsNotAvailable;
	public Text timeLeft;
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	// Use this for initialization
	void Start()
	{
		// Bus choice 0 maps to Buses[1], 1 to Buses[2], and so on. The bus takes both the position
		// and the rotation of the level's spawn point.
		Buses[GameManager.instance.selectedBus + 1].SetActive(true);
		Buses[GameManager.instance.selectedBus + 1].transform.position = busSpawnPoints[GameManager.instance.levelToLoad].position;
		Buses[GameManager.instance.selectedBus + 1].transform.rotation = busSpawnPoints[GameManager.instance.levelToLoad].rotation;

		stationDropGO.transform.position = dropStationPoints[GameManager.instance.levelToLoad].position;
		stationDropGO.transform.rotation = dropStationPoints[GameManager.instance.levelToLoad].rotation;

		stationPickGO.transform.position = pickStationPoints[GameManager.instance.levelToLoad].position;
		stationPickGO.transform.rotation = pickStationPoints[GameManager.instance.levelToLoad].rotation;

		stationPickGO.SetActive(true);
		stationDropGO.SetActive(true);

		// The camera must follow the bus instance that was just activated; ChangeCam then sets the
		// distance and height for that bus.
		FindObjectOfType<RCC_Camera>().playerCar = Buses[GameManager.instance.selectedBus + 1].transform;
		ChangeCam();


		// Ads are switched off by the key being present, not by its value. The interstitial is
		// preloaded here so the fail, pause or complete handlers can show it.
		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			admob.Admob.Instance().loadInterstitial();

			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
		}
	}

	public void FastForwardAnim()
	{
		Time.timeScale = 8;
	}
	public void NormalAnim()
	{
		Time.timeScale = 1;
	}

	void ChangeCam()
	{
		// Only selectedBus 0, 1 and 2 get camera settings. Any other value leaves the camera's
		// distance and height unchanged.
		if (GameManager.instance.selectedBus == 0)
		{
			FindObjectOfType<RCC_Camera>().TPSDistance = 3;
			FindObjectOfType<RCC_Camera>().TPSHeight = 2;
		}

		else if (GameManager.instance.selectedBus == 1)
		{
			FindObjectOfType<RCC_Camera>().TPSDistance = 5;
			FindObjectOfType<RCC_Camera>().TPSHeight = 3;
		}

		else if (GameManager.instance.selectedBus == 2)
		{
			FindObjectOfType<RCC_Camera>().TPSDistance = 3.6f;
			FindObjectOfType<RCC_Camera>().TPSHeight = 1.9f;
		}

	}

	public void LevelFail()
	{
		// Zeroing both engine volume limits mutes the engine. ResumeGame is the only method here
		// that sets them back, to 0.05 and 0.85.
		FindObjectOfType<RCC_CarControllerV3>().minEngineSoundVolume = 0f;
		FindObjectOfType<RCC_CarControllerV3>().maxEngineSoundVolume = 0f;
		TimerScript.instance.StopBeep();
		TimerScript.instance.isTimeStarted = false;
		NavigationGamePlay.instance.SirenSound.Stop();
		FailPanelAniamtor.gameObject.SetActive(true);
		FailPanelAniamtor.SetTrigger("Show Fail Panel");

		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			// The fail path asks Heyzap first, then moves the banner to the top left.
			FailAds();
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		}
	}

	public void LevelComplete()
	{
		FindObjectOfType<RCC_CarControllerV3>().minEngineSoundVolume = 0f;
		FindObjectOfType<RCC_CarControllerV3>().maxEngineSoundVolume = 0f;
		CompletePanelAnimator.gameObject.SetActive(true);
		CompletePanelAnimator.SetTrigger("Show Fail Panel");
		// Unlocks the next level. Finishing level 3 writes Level4 = 1, which LevelManager reads to
		// open that button.
		PlayerPrefs.SetInt("Level" + (GameManager.instance.levelToLoad + 1), 1);

		// A missing Cash key reads as 0, so the first completion stores 500.
		int cashValue = PlayerPrefs.GetInt("Cash");
		cashValue += 500;
		PlayerPrefs.SetInt("Cash", cashValue);

		NavigationGamePlay.instance.SirenSound.Stop();
		TimerScript.instance.GetTimeLeft();
		TimerScript.instance.beepSound.Stop();
		if (!PlayerPrefs.HasKey("Rated"))
		{
			// The rate prompt comes 2 scaled seconds later, and only if the "Rated" key is absent.
			// ShowRateUs then narrows it further by level.
			Invoke("ShowRateUs", 2);
		}

		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			CompletePauseAds();
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		}
	}

	void ShowRateUs()
	{
		// Only levels 3, 5, 7 and 9 show the enjoying panel with its blurred background.
		if (GameManager.instance.levelToLoad == 3 || GameManager.instance.levelToLoad == 5 || GameManager.instance.levelToLoad == 7 || GameManager.instance.levelToLoad == 9)
		{
			NavigationGamePlay.instance.areYouEnjoyingPanel.gameObject.SetActive(true);
			NavigationGamePlay.instance.blurBG.gameObject.SetActive(true);
			NavigationGamePlay.instance.ShowEnjoyingPanel();
		}
	}
	public void PauseGame()
	{
		FindObjectOfType<RCC_CarControllerV3>().minEngineSoundVolume = 0f;
		FindObjectOfType<RCC_CarControllerV3>().maxEngineSoundVolume = 0f;
		// The flag check keeps a second pause from overwriting the flag. ResumeGame replays the
		// siren only when this branch set it.
		if (NavigationGamePlay.instance.SirenSound.isPlaying && !sirenWasPlaying)
		{
			sirenWasPlaying = true;
			NavigationGamePlay.instance.SirenSound.Stop();
		}

		resumeBtn.DORestart(false);
		restartBtn.DORestart(false);
		homeBtn.DORestart(false);
		moreBtn.DORestart(false);
		rateBtn.DORestart(false);
		PausePanelAnimator.gameObject.SetActive(true);
		PausePanelAnimator.SetTrigger("Show Pause Panel");
		// Time is frozen in the coroutine, not here, so the panel activation and its trigger above
		// run before the freeze.
		StartCoroutine(TotalPause());
		TimerScript.instance.isTimeStarted = false;
		SoundManager.instance.click.Play();

		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			CompletePauseAds();
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		}
	}
	IEnumerator TotalPause()
	{

		// The zero-length realtime wait still yields, so the time scale drops to 0 on a later
		// frame than the pause call.
		yield return new WaitForSecondsRealtime(0);
		Time.timeScale = 0;

		// On the first pause with a beep playing, this records the beep and stops it. If the flag
		// is already set, the beep is started instead. In both cases the line after the branch
		// stops the beep.
		if (TimerScript.instance.beepSound.isPlaying && !beepWasPlaying)
		{
			beepWasPlaying = true;
			TimerScript.instance.StopBeep();
		}
		else if (beepWasPlaying)
		{
			TimerScript.instance.StartBeep();
		}

		TimerScript.instance.beepSound.Stop();
	}
	public void ResumeGame()
	{
		if (sirenWasPlaying)
		{
			sirenWasPlaying = false;
			NavigationGamePlay.instance.SirenSound.Play();
		}
		FindObjectOfType<RCC_CarControllerV3>().minEngineSoundVolume = 0.05f;
		FindObjectOfType<RCC_CarControllerV3>().maxEngineSoundVolume = 0.85f;
		PausePanelAnimator.SetTrigger("Hide Pause Panel");
		// The time scale is back at 1 before the hide coroutine starts, so its 0.7 scaled seconds
		// run at normal speed.
		Time.timeScale = 1;
		StartCoroutine(DisablePausePanel());
		// Pausing and resuming before gameIsStarted is set leaves the countdown stopped.
		if (gameIsStarted)
		{
			TimerScript.instance.isTimeStarted = true;
		}
		SoundManager.instance.click.Play();
		//Show Banner
		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
		}
	}
	IEnumerator DisablePausePanel()
	{
		yield return new WaitForSeconds(0.7f);
		PausePanelAnimator.gameObject.SetActive(false);
	}

	public void Restart()
	{
		SoundManager.instance.click.Play();
		// Resetting the time scale keeps the next scene from starting paused or fast-forwarded.
		GameObject.Find("Fade Outgoing").GetComponent<Animator>().SetTrigger("Fade Outgoing");
		Time.timeScale = 1;
		StartCoroutine(GotoHERE("Game"));
	}

	public void GotoMenu()
	{
		SoundManager.instance.click.Play();
		GameObject.Find("Fade Outgoing").GetComponent<Animator>().SetTrigger("Fade Outgoing");
		Time.timeScale = 1;
		StartCoroutine(GotoHERE("Menu"));
	}

	public void GotoLevelSelect()
	{
		SoundManager.instance.click.Play();
		GameObject.Find("Fade Outgoing").GetComponent<Animator>().SetTrigger("Fade Outgoing");
		Time.timeScale = 1;
		StartCoroutine(GotoHERE("Level Selection"));
	}
	public void MoreByUs()
	{
		SoundManager.instance.click.Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUs()
	{
		SoundManager.instance.click.Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.army.simulator.bus.free.offroad.drive.apps");
	}
	/// <summary>
	/// Waits in real time, so the delay is 0.8 s whatever the time scale.
	/// </summary>
	IEnumerator GotoHERE(string sceneToLoad)
	{
		yield return new WaitForSecondsRealtime(0.8f);
		SceneManager.LoadScene(sceneToLoad);
	}


	/// <summary>
	/// Shows only the first provider that reports ready. Vungle and AdMob request a new ad after
	/// showing; StartApp, the last resort, loads and shows in one go.
	/// </summary>
	private void CompletePauseAds()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else if (Heyzap.HZInterstitialAd.IsAvailable())
		{
			Heyzap.HZInterstitialAd.Show();
		}

		else if (Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"))
		{
			Vungle.playAd("YOUR_VUNGLE_PLACEMENT_ID");
			Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
		}

		else if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else
		{
			StartApp.StartAppWrapper.loadAd();
			StartApp.StartAppWrapper.showAd();
		}
	}
	void FailAds()
	{
		if (Heyzap.HZInterstitialAd.IsAvailable())
		{
			Heyzap.HZInterstitialAd.Show();
		}
		else if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}

		else if (Vungle.isAdvertAvailable("YOUR_VUNGLE_PLACEMENT_ID"))
		{
			Vungle.playAd("YOUR_VUNGLE_PLACEMENT_ID");
			Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
		}

		else if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else
		{
			StartApp.StartAppWrapper.loadAd();
			StartApp.StartAppWrapper.showAd();
		}
	}
	/// <summary>
	/// Each success path ends in AddCash and the cheers sound, and each failure path ends in the
	/// not-available strip and the error sound.
	/// </summary>
	public void ViewAd()
	{
		var zoneId = "rewardedVideo";
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;
		// This branch only installs a listener. The ad is shown by that listener when the Fetch at
		// the end reports availability.
		if (Heyzap.HZIncentivizedAd.IsAvailable())
		{
			// The listener shows the ad once a request, when it reports available; later reports of
			// availability do not show it again until the next request resets heyzaponce.
			heyzaponce = false;
			Heyzap.HZIncentivizedAd.AdDisplayListener listen = delegate (string state, string tag) {
				if (state.Equals("available") && !heyzaponce)
				{
					Heyzap.HZIncentivizedAd.Show();
					heyzaponce = true;
				}

				if (state.Equals("fetch_failed"))
				{
					adsNotAvailable.SetTrigger("Show Level Locked");
					SoundManager.instance.error.Play();
				}
				if (state.Equals("incentivized_result_complete"))
				{
					AddCash();
					SoundManager.instance.cheers.Play();
				}
			};
			Heyzap.HZIncentivizedAd.SetDisplayListener(listen);

		}

		else if (Advertisement.IsReady(zoneId))
		{
			// Unity Ads reports the outcome later, through AdCallbackHandler.
			Advertisement.Show(zoneId, options);
		}

		else if (admob.Admob.Instance().isRewardedVideoReady())
		{
			// The AdMob reward is credited straight after the show call, without waiting for a
			// result.
			admob.Admob.Instance().showRewardedVideo();
			AddCash();
			SoundManager.instance.cheers.Play();
		}

		else
		{
			adsNotAvailable.SetTrigger("Show Level Locked");
			SoundManager.instance.error.Play();
		}

		// Runs whichever branch was taken, so a Heyzap request is made on every call.
		Heyzap.HZIncentivizedAd.Fetch();
	}

	private void AdCallbackHandler(ShowResult result)
	{
		// A skipped video gives no reward and no message; only Finished credits cash.
		switch (result)
		{
			case ShowResult.Failed:
				adsNotAvailable.SetTrigger("Show Level Locked");
				SoundManager.instance.error.Play();
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Finished:
				AddCash();
				SoundManager.instance.cheers.Play();
				break;
		}
	}

	void AddCash()
	{
		int cashValue = PlayerPrefs.GetInt("Cash");
		cashValue += 500;
		PlayerPrefs.SetInt("Cash", cashValue);
		cashEarned.text = "1000";
	}
}
