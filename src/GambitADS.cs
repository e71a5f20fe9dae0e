/*
 * Initializes several ad SDKs when the scene starts, then shows ads either from one named network
 * or from the first network that reports an ad ready. Start initializes every SDK and queues a
 * first interstitial, video or placement, which the show methods then draw from. Every show call
 * is followed by a load or fetch on the same network, so that network has its next ad queued. The
 * three waterfall methods differ only in the order they check networks. Each of them ends with
 * StartApp, which is shown without any readiness check.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using admob;
using Heyzap;
using StartApp;
using System.Collections.Generic;

using GoogleMobileAds.Api;

public class GambitADS : MonoBehaviour {
	/// <summary>
	/// Per-network identifiers set in the Inspector; Start passes each one to its SDK's init or
	/// start call.
	/// </summary>
	public string unityID;
	public string admobBannerID;
	public string admobInterID;
	public string heyzapId;
	public string vungleAppID;
	public string vunglePlacementID;
	bool once;


	// Use this for initialization
	void Start () 
	{
		//Admob
		Admob.Instance().initAdmob(admobBannerID, admobInterID);
		Admob.Instance().loadInterstitial();

		//Unity
		Advertisement.Initialize (unityID);

		//Heyzap
		HeyzapAds.Start(heyzapId, HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch ();

		//StartApp
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		// The splash is shown right after init and load, so it appears as soon as this scene
		// starts.
		StartAppWrapper.showSplash ();

		//Vungle
		Dictionary<string,bool> placements=new Dictionary<string, bool>
		{
			{vunglePlacementID,false}
		};
		// Vungle.init takes a string array, so the dictionary keys are copied into one; with the
		// single configured placement the array holds exactly one ID.
		string[] arrPlacements=new string[placements.Keys.Count];
		placements.Keys.CopyTo(arrPlacements,0);

		Vungle.init (vungleAppID,arrPlacements);
		Vungle.loadAd (vunglePlacementID);

	}

	void LoadCustomNativeTemplateAd()
	{
		AdLoader adLoader = new AdLoader.Builder(string.Empty)
                .ForCustomNativeAd(string.Empty)
                .Build();

		// Send the request to load the ad.
            adLoader.LoadAd(new AdRequest.Builder().Build());
	}
	

	/// <summary>
	/// Shows the queued interstitial, then at once requests a replacement so the next call has one
	/// to show.
	/// </summary>
	public void AdmobInter()
	{
		Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
	}
	public void AdmobBanner()
	{
		// The "defaultBanner" name is what NavigationMenu.RemoveAds passes to removeBanner, so the
		// two names must match.
		Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

	}
    public void AdmobNative()
	{
		Admob.Instance().showNativeBannerRelative(new admob.AdSize(640, 350), admob.AdPosition.BOTTOM_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Banner");
	}
	public void RemoveAdmobNative()
	{
		// Removes the native banner by the "Banner" name that AdmobNative gave it.
		Admob.Instance().removeNativeBanner("Banner");
	}
	public void Unity()
	{
		Advertisement.Show ();
	}
	public void Heyzap()
	{
		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch ();
	}
	public void StartApp()
	{
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
	}
	public void VungleAD()
	{
		Vungle.playAd(vunglePlacementID);
		Vungle.loadAd (vunglePlacementID);
	}

	/// <summary>
	/// Game-over order is Heyzap, AdMob interstitial, Unity Ads, Vungle, then StartApp as the
	/// unchecked fallback; only the first ready network shows, and only that network is reloaded.
	/// </summary>
	public void GameOverAds()
	{
		if(HZInterstitialAd.IsAvailable())
		{

		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch ();
		once = true;
		}
		else if(Admob.Instance().isInterstitialReady())
		{
		    Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
			once = true;
			
		}
		else if(Advertisement.IsReady())
		{
		Advertisement.Show ();
		once = true;
		}
		else if(Vungle.isAdvertAvailable (vunglePlacementID))
		{
		    
			Vungle.playAd(vunglePlacementID);
		Vungle.loadAd (vunglePlacementID);
		once = true;
		}
		else
		{
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
		once = true;
		}
	}
	/// <summary>
	/// Same waterfall shape as GameOverAds, but Unity Ads and Vungle are tried first, then AdMob,
	/// then Heyzap, with StartApp last.
	/// </summary>
	public void LevelCompleteAds()
	{
		if(Advertisement.IsReady())
		{
		Advertisement.Show ();
		once = true;
		}
		else if(Vungle.isAdvertAvailable (vunglePlacementID))
		{
		    
			Vungle.playAd(vunglePlacementID);
		Vungle.loadAd (vunglePlacementID);
		once = true;
		}
		else if(Admob.Instance().isInterstitialReady())
		{
		    Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
			once = true;
			
		}
		else 	if(HZInterstitialAd.IsAvailable())
		{

		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch ();
		once = true;
		}
		else
		{
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
		once = true;
		}
	}
	/// <summary>
	/// Checks networks in the same order as LevelCompleteAds.
	/// </summary>
	public void PauseGameAds()
	{
		if(Advertisement.IsReady())
		{
		Advertisement.Show ();
		}
		else if(Vungle.isAdvertAvailable (vunglePlacementID))
		{
		    
			Vungle.playAd(vunglePlacementID);
		Vungle.loadAd (vunglePlacementID);
		}
		else if(Admob.Instance().isInterstitialReady())
		{
		    Admob.Instance().showInterstitial();
            Admob.Instance().loadInterstitial();
		}
		else if(HZInterstitialAd.IsAvailable())
		{

		HZInterstitialAd.Show ();
		HZInterstitialAd.Fetch ();
		}
		else
		{
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
		}
	}
	
}
