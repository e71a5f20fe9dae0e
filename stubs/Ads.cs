// Stand-ins for the ad networks (Unity Ads, AdMob, Heyzap, StartApp, Vungle and the Google Mobile Ads
// native loader). No ad server can be reached here: each keeps the ready state that its callers read
// and prints what it shows. An ad is ready after the call that loads, fetches or initialises it, and
// showing one uses it up. A rewarded video that plays reports its end as Finished; only a test's own
// call chooses another result or makes an AdMob rewarded video ready.
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using admob;
using Heyzap;
using StartApp;

namespace UnityEngine
{
	static class AdNetworks
	{
		/// <summary>
		/// A new process: no network is initialised and nothing is loaded.
		/// </summary>
		internal static void Reset()
		{
			Advertisement.ready = false;
			Advertisement.result = ShowResult.Finished;
			Admob.instance = null;
			HZInterstitialAd.available = false;
			HZIncentivizedAd.available = false;
			HZIncentivizedAd.listener = null;
			StartAppWrapper.loaded = false;
			Vungle.loaded.Clear();
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// Unity Ads: ready from initialisation on; a rewarded show reports result to its callback.
	/// </summary>
	public static class Advertisement
	{
		internal static bool ready;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId)
		{
			ready = true;
		}

		public static bool IsReady(string placementId = null)
		{
			return ready;
		}

		public static void Show(string placementId = "video", ShowOptions options = null)
		{
			Engine.Print("[Unity Ads] " + placementId);
			options?.resultCallback(result);
		}
	}
}

namespace admob
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public static readonly AdSize MediumRectangle = new AdSize(300, 250);
		readonly int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return width + "x" + height;
		}
	}

	public static class AdPosition
	{
		public const string TOP_CENTER = "top centre";
		public const string TOP_LEFT = "top left";
		public const string TOP_RIGHT = "top right";
		public const string BOTTOM_CENTER = "bottom centre";
	}

	public class Admob
	{
		internal static Admob instance;
		bool interstitial, rewardedVideo;

		public static Admob Instance()
		{
			return instance ?? (instance = new Admob());
		}

		public void initAdmob(string bannerId, string interstitialId)
		{
		}

		public void loadInterstitial()
		{
			interstitial = true;
		}

		public bool isInterstitialReady()
		{
			return interstitial;
		}

		public void showInterstitial()
		{
			if (interstitial)
			{
				interstitial = false;
				UnityEngine.Engine.Print("[AdMob] interstitial");
			}
		}

		/// <summary>
		/// Nothing in the game loads a rewarded video; a test's own call may.
		/// </summary>
		public void loadRewardedVideo(string unitId)
		{
			rewardedVideo = true;
		}

		public bool isRewardedVideoReady()
		{
			return rewardedVideo;
		}

		public void showRewardedVideo()
		{
			if (rewardedVideo)
			{
				rewardedVideo = false;
				UnityEngine.Engine.Print("[AdMob] rewarded video");
			}
		}

		public void showBannerRelative(AdSize size, string position, int margin, string name)
		{
			UnityEngine.Engine.Print("[AdMob] banner " + name + " " + size + " " + position);
		}

		public void removeBanner(string name)
		{
			UnityEngine.Engine.Print("[AdMob] banner " + name + " removed");
		}

		public void showNativeBannerRelative(AdSize size, string position, int margin, string unitId, string name)
		{
			showBannerRelative(size, position, margin, name);
		}

		public void removeNativeBanner(string name)
		{
			removeBanner(name);
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options)
		{
		}
	}

	public static class HZInterstitialAd
	{
		internal static bool available;

		public static void Fetch()
		{
			available = true;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			if (available)
			{
				available = false;
				UnityEngine.Engine.Print("[Heyzap] interstitial");
			}
		}
	}

	/// <summary>
	/// Rewarded video: the display listener hears "available" after a fetch and
	/// "incentivized_result_complete" when a shown video ends.
	/// </summary>
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		internal static bool available;
		internal static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Fetch()
		{
			available = true;
			listener?.Invoke("available", "default");
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			if (available)
			{
				available = false;
				UnityEngine.Engine.Print("[Heyzap] rewarded video");
				listener?.Invoke("incentivized_result_complete", "default");
			}
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		internal static bool loaded;

		public static void init()
		{
		}

		public static void loadAd()
		{
			loaded = true;
		}

		public static void showAd()
		{
			if (loaded)
			{
				loaded = false;
				UnityEngine.Engine.Print("[StartApp] interstitial");
			}
		}

		public static void showSplash()
		{
			UnityEngine.Engine.Print("[StartApp] splash");
		}
	}
}

public static class Vungle
{
	internal static readonly HashSet<string> loaded = new HashSet<string>();

	public static void init(string appId, string[] placements)
	{
	}

	public static void loadAd(string placementId)
	{
		loaded.Add(placementId);
	}

	public static bool isAdvertAvailable(string placementId)
	{
		return loaded.Contains(placementId);
	}

	public static void playAd(string placementId)
	{
		if (loaded.Remove(placementId))
		{
			UnityEngine.Engine.Print("[Vungle] " + placementId);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdLoader
	{
		public class Builder
		{
			public Builder(string adUnitId)
			{
			}

			public Builder ForCustomNativeAd(string templateId)
			{
				return this;
			}

			public AdLoader Build()
			{
				return new AdLoader();
			}
		}

		public void LoadAd(AdRequest request)
		{
			UnityEngine.Engine.Print("[AdMob] native ad requested");
		}
	}
}
