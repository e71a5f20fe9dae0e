/*
 * Drives the ad buttons and the break-point ad calls through the Play harness, and checks what
 * each call writes to the engine log. The first test presses every GambitADS button in turn and
 * expects exactly one log entry per press, in order. The theory starts with only StartApp loaded,
 * then readies the other networks one at a time, which shows the priority order each break point
 * uses.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using admob;
using Heyzap;
using StartApp;
using Xunit;

public class AdsTests : Play
{
	[Fact]
	public void GambitStartInitialisesEveryNetworkForItsButtons()
	{
		Open();
		Shown("[StartApp] splash");
		// Clearing the log after the splash check means the assertion sees only the button
		// presses. AdmobInter is pressed twice, so the list ends with a second interstitial.
		Engine.log.Clear();
		foreach (string button in new[] { "AdmobInter", "AdmobBanner", "AdmobNative", "RemoveAdmobNative", "Unity", "Heyzap", "StartApp", "VungleAD", "AdmobInter" })
		{
			Call("GambitADS." + button);
		}
		Assert.Equal(new[]
		{
			"[AdMob] interstitial",
			"[AdMob] banner defaultBanner 320x50 top centre",
			"[AdMob] banner Banner 640x350 bottom centre",
			"[AdMob] banner Banner removed",
			"[Unity Ads] video",
			"[Heyzap] interstitial",
			"[StartApp] interstitial",
			"[Vungle] YOUR_VUNGLE_PLACEMENT_ID",
			"[AdMob] interstitial"
		}, Engine.log);
	}

	/// <summary>
	/// With no network initialised, StartApp shows; then each network, made ready in turn from the
	/// last to the first, wins over those before it.
	/// </summary>
	[Theory]
	[InlineData("Menu", "GambitADS.GameOverAds", "Heyzap,AdMob,Unity Ads,Vungle")]
	[InlineData("Menu", "GambitADS.LevelCompleteAds", "Unity Ads,Vungle,AdMob,Heyzap")]
	[InlineData("Menu", "GambitADS.PauseGameAds", "Unity Ads,Vungle,AdMob,Heyzap")]
	[InlineData("Game", "GamePlayManager.CompletePauseAds", "Unity Ads,Heyzap,Vungle,AdMob")]
	[InlineData("Game", "GamePlayManager.FailAds", "Heyzap,Unity Ads,Vungle,AdMob")]
	public void BreaksTryTheNetworksInTheirOrderWithStartAppLast(string scene, string ads, string order)
	{
		// Removed ads keep the game scene from loading AdMob itself.
		PlayerPrefs.SetInt("Ads Removed", 1);
		Open(scene, ads: false);
		// StartApp is loaded before any other network, so it is what shows when nothing else is
		// ready.
		StartAppWrapper.loadAd();
		Engine.log.Clear();
		Call(ads);
		Assert.Equal("[StartApp] interstitial", Assert.Single(Engine.log));
		// Networks are readied in reverse. For "Heyzap,AdMob,Unity Ads,Vungle", Vungle is readied
		// first, then Unity Ads, and so on. Each newly readied network must be the single entry
		// logged, so it outranks every network readied before it.
		foreach (string network in order.Split(',').Reverse())
		{
			if (network == "Heyzap")
			{
				HZInterstitialAd.Fetch();
			}
			else if (network == "AdMob")
			{
				Admob.Instance().loadInterstitial();
			}
			else if (network == "Unity Ads")
			{
				Advertisement.Initialize("test");
			}
			else
			{
				Vungle.loadAd("YOUR_VUNGLE_PLACEMENT_ID");
			}
			Engine.log.Clear();
			Call(ads);
			Assert.StartsWith("[" + network + "] ", Assert.Single(Engine.log));
		}
	}
}
