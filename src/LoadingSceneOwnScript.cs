/*
 * Loads the Game scene in the background with activation held. About 6.25 s later it lets the
 * scene activate, once loading has reached the point where it waits for activation. With ads on,
 * an interstitial is requested at 6 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneOwnScript : MonoBehaviour
{
	AsyncOperation ao; // asynchronous mode to set our custom delay
	bool canLoadSelf = false;

	// Use this for initialization
	void Start()
	{
		ao = SceneManager.LoadSceneAsync("Game");
		ao.allowSceneActivation = false;
		StartCoroutine(LoadLevelAsync());

		Invoke("LoadGame", 6.25f);
		if (!PlayerPrefs.HasKey("Ads Removed"))
		{
			admob.Admob.Instance().loadInterstitial();
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
			Invoke("ShowAds", 6f);
		}
	}

	void ShowAds()
	{
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}
		else
		{
			StartApp.StartAppWrapper.loadAd();
			StartApp.StartAppWrapper.showAd();
		}
	}

	void Update()
	{
		// While activation is held, Unity stops progress at 0.9, so an exact match means loading
		// is done. Update takes over when LoadGame ran before that point.
		if (canLoadSelf && ao.progress == 0.9f)
		{
			canLoadSelf = false;
			ao.allowSceneActivation = true;
		}
	}

	void LoadGame()
	{
		if (ao.progress == 0.9f)
		{
			ao.allowSceneActivation = true;
		}
		else
		{
			canLoadSelf = true;
		}
	}
	IEnumerator LoadLevelAsync()
	{
		yield return new WaitForSecondsRealtime(0);

		ao.allowSceneActivation = false;

		yield return null;
	}

}
