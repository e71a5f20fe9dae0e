/*
 * Checks the shop actions that the menu, the bus garage and the game scene each carry, by calling
 * the same method names on whichever component owns them there. Owner maps a scene to that
 * component's type name, and Field reads one of its fields by reflection, so each theory runs one
 * body per scene. Cash lives in the "Cash" PlayerPrefs key, and ad outcomes are set on the ad
 * stubs before the call.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;
using Xunit;

/// <summary>
/// Cash packs, remove ads and rewarded videos, which the menu, the garage and the game each hold.
/// </summary>
public class ShopTests : Play
{
	static string Owner(string scene)
	{
		return scene == "Menu" ? "NavigationMenu" : scene == "Bus Selection" ? "MoveBus" : "GamePlayManager";
	}

	/// <summary>
	/// GetField with only a name finds public fields alone, so any field read here must be public.
	/// </summary>
	static T Field<T>(string scene, string field)
	{
		Object owner = Target(Owner(scene));
		return (T)owner.GetType().GetField(field).GetValue(owner);
	}

	[Theory]
	[InlineData("Menu")]
	[InlineData("Bus Selection")]
	public void CashPacksAddAndShowTheirAmounts(string scene)
	{
		PlayerPrefs.SetInt("Cash", 200);
		Open(scene);
		Call(Owner(scene) + ".Add500");
		// 200 + 500 = 700, padded to four digits; adding 1000 and 1500 then gives 3200.
		Assert.Equal("0700", Field<Text>(scene, "cashText").text);
		Call(Owner(scene) + ".Add1000");
		Call(Owner(scene) + ".Add1500");
		Assert.Equal(3200, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("3200", Field<Text>(scene, "cashText").text);
	}

	[Theory]
	[InlineData("Menu")]
	[InlineData("Bus Selection")]
	public void RemoveAdsFor1500StoresItAndDropsTheBanner(string scene)
	{
		PlayerPrefs.SetInt("Cash", 1600);
		Open(scene);
		Call(Owner(scene) + ".RemoveAds");
		// 1600 − 1500 leaves 100, shown as "0100".
		Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("0100", Field<Text>(scene, "cashText").text);
		Assert.True(PlayerPrefs.HasKey("Ads Removed"));
		Assert.False(Field<GameObject>(scene, "adsButton").activeSelf);
		// Removing the banner must be the very last thing logged.
		Assert.Equal("[AdMob] banner defaultBanner removed", Engine.log[Engine.log.Count - 1]);
		Assert.True(Field<Animator>(scene, "notEnoughCashAnimator").GetBool("Show Level Locked"));
		Assert.Equal(Color.green, Field<Animator>(scene, "notEnoughCashAnimator").GetComponent<Image>().color);
		// Open's 0.04 s plus 2.02 s passes the two-second mark, after which the box hides, the
		// blur releases and the yes button stays disabled.
		Run(2.02f);
		Shown("[DOTween Remove Ads Box] restart Hide Remove Ads");
		Assert.False(Field<Image>(scene, "blurBG").raycastTarget);
		Assert.False(Field<GameObject>(scene, "yesButton").GetComponent<Button>().interactable);
	}

	[Theory]
	[InlineData("Menu")]
	[InlineData("Bus Selection")]
	public void RemoveAdsWithTooLittleCashOffersCashAfterTwoSeconds(string scene)
	{
		// 1499 is one short of the 1500 price, so nothing is charged or stored.
		PlayerPrefs.SetInt("Cash", 1499);
		Open(scene);
		Call(Owner(scene) + ".RemoveAds");
		Assert.Equal(1499, PlayerPrefs.GetInt("Cash"));
		Assert.False(PlayerPrefs.HasKey("Ads Removed"));
		Assert.True(SoundManager.instance.error.isPlaying);
		Assert.True(Field<Animator>(scene, "notEnoughCashAnimator").GetBool("Show Level Locked"));
		Assert.False(Field<GameObject>(scene, "noButton").GetComponent<Button>().interactable);
		// The no button stays disabled until the add-cash offer appears, just after two seconds.
		Run(1.9f);
		Assert.DoesNotContain("[DOTween Add Cash Box] restart Show Add Cash", Engine.log);
		Run(0.12f);
		Shown("[DOTween Add Cash Box] restart Show Add Cash");
		Shown("[DOTween Remove Ads Box] restart Hide Remove Ads");
		Assert.True(Field<GameObject>(scene, "noButton").GetComponent<Button>().interactable);
	}

	[Theory]
	[InlineData("Menu", ShowResult.Finished, 500)]
	[InlineData("Menu", ShowResult.Skipped, 0)]
	[InlineData("Menu", ShowResult.Failed, 0)]
	[InlineData("Bus Selection", ShowResult.Finished, 500)]
	[InlineData("Bus Selection", ShowResult.Skipped, 0)]
	[InlineData("Bus Selection", ShowResult.Failed, 0)]
	[InlineData("Game", ShowResult.Finished, 500)]
	[InlineData("Game", ShowResult.Skipped, 0)]
	[InlineData("Game", ShowResult.Failed, 0)]
	public void RewardedVideoPaysOnlyWhenWatchedToTheEnd(string scene, ShowResult result, int cash)
	{
		Open(scene);
		// The result set here is what the ad stub reports: only Finished pays 500 and cheers, only
		// Failed shows the not-available strip and the error sound, and Skipped does neither.
		Advertisement.result = result;
		Call(Owner(scene) + ".ViewAd");
		Shown("[Unity Ads] rewardedVideo");
		Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(cash > 0, SoundManager.instance.cheers.isPlaying);
		Assert.Equal(result == ShowResult.Failed, Field<Animator>(scene, "adsNotAvailable").GetBool("Show Level Locked"));
		Assert.Equal(result == ShowResult.Failed, SoundManager.instance.error.isPlaying);
	}

	/// <summary>
	/// Without Unity Ads: AdMob's video where one is ready, then Heyzap's, fetched by the first
	/// call and shown once a request, then none until the next fetch.
	/// </summary>
	[Theory]
	[InlineData("Menu")]
	[InlineData("Bus Selection")]
	[InlineData("Game")]
	public void RewardedVideoFallsBackToAdMobThenHeyzapOnceThenNotAvailable(string scene)
	{
		// ads: false keeps the menu's ad network uninitialised, and loading a rewarded video on
		// the AdMob stub first makes it the first choice.
		Open(scene, ads: false);
		Admob.Instance().loadRewardedVideo("test");
		Call(Owner(scene) + ".ViewAd");
		Shown("[AdMob] rewarded video");
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		Call(Owner(scene) + ".ViewAd");
		Shown("[Heyzap] rewarded video");
		Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
		Assert.False(Field<Animator>(scene, "adsNotAvailable").GetBool("Show Level Locked"));
		Call(Owner(scene) + ".ViewAd");
		Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
		Assert.True(Field<Animator>(scene, "adsNotAvailable").GetBool("Show Level Locked"));
		Assert.True(SoundManager.instance.error.isPlaying);
		// The fourth call pays again, taking the total from 1000 to 1500.
		Call(Owner(scene) + ".ViewAd");
		Assert.Equal(1500, PlayerPrefs.GetInt("Cash"));
	}
}
