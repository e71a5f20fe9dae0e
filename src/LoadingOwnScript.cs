/*
 * Controls a loading overlay. Outside the Game scene it hides after 6.2 s and, when ads are on,
 * shows a medium banner and may schedule an interstitial at 6 s. In the Game scene it hides at
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingOwnScript : MonoBehaviour {


    // Use this for initialization
    void Start()
    {
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		if (SceneManager.GetActiveScene().name != "Game")
		{
			Invoke("HideLoading", 6.2f);
			if (!PlayerPrefs.HasKey("Ads Removed"))
			{
				admob.Admob.Instance().loadInterstitial();
				admob.Admob.Instance().removeBanner("defaultBanner");
				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
				// HideLoading is what sets startOfGame to true in non-Game scenes. If the flag
				// starts false, the first pass through such a scene shows no interstitial.
				if (GameManager.instance.startOfGame)
				{
					Invoke("ShowAds", 6f);
				}
			}
		}
		else if (SceneManager.GetActiveScene().name == "Game")
		{
			HideLoading();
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
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
	}
	
	void HideLoading()
	{
		if (SceneManager.GetActiveScene().name != "Game")
		{

			if (!PlayerPrefs.HasKey("Ads Removed"))
			{
				admob.Admob.Instance().removeBanner("defaultBanner");
				admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
			
			}
			GameManager.instance.startOfGame = true;
		}
		
		GetComponent<Animator>().SetTrigger("Hide Loading");
	}
}
