/*
 * Exercises the main menu through the Play harness: first-run defaults against stored settings,
 * the settings and graphics panels with their blur, the quality toggles and the memory-based
 * recommendation, the quit panel, outbound links and the move to Bus Selection. Tests seed
 * PlayerPrefs or the static SystemInfo sizes before Open, step time with Run, then read
 * components, PlayerPrefs and the engine log. Private state is reached by reflection where no
 * public member holds it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FirstRunStoresFullLevelsAndOpensTheGraphicsPickerAfterEightSeconds()
	{
		Open();
		NavigationMenu nav = Find<NavigationMenu>();
		Assert.True(SoundManager.instance.bgMusic.isPlaying);
		Assert.Equal(1f, PlayerPrefs.GetFloat("Sound Level"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Music Level"));
		Assert.Equal("0000", nav.cashText.text);
		Assert.True(nav.adsButton.activeSelf);
		// The menu's private AsyncOperation preloads the next scene; with allowSceneActivation
		// false, Unity holds its progress at 0.9 until activation is allowed.
		AsyncOperation preload = (AsyncOperation)typeof(NavigationMenu).GetField("ao", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(nav);
		Assert.Equal(0.9f, preload.progress);
		Assert.False(preload.allowSceneActivation);
		// Open already ran 0.04 s, so the picker must appear between about 7.94 and 8.04 s.
		Run(7.9f);
		Assert.DoesNotContain("[DOTween Select Graphics Panel] restart Show Select Graphics", Engine.log);
		Run(0.1f);
		Shown("[DOTween Select Graphics Panel] restart Show Select Graphics");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LaterRunPutsStoredLevelsOnTheSlidersAndHidesRemovedAds()
	{
		// Setting "First Run" marks a later run, so the stored levels are used and the graphics
		// picker must not open even after 9 s.
		PlayerPrefs.SetInt("First Run", 1);
		PlayerPrefs.SetFloat("Sound Level", 0.25f);
		PlayerPrefs.SetFloat("Music Level", 0.5f);
		PlayerPrefs.SetInt("Ads Removed", 1);
		PlayerPrefs.SetInt("Cash", 12345);
		Open();
		NavigationMenu nav = Find<NavigationMenu>();
		Assert.Equal(0.25f, nav.soundSlider.value);
		Assert.Equal(0.5f, nav.musicSlider.value);
		// Sound Level drives the global listener volume, while Music Level drives only the
		// background music source.
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0.5f, SoundManager.instance.bgMusic.volume);
		// Cash is padded to four digits, as "0000" shows for none, but 12345 keeps all five.
		Assert.Equal("12345", nav.cashText.text);
		Assert.False(nav.adsButton.activeSelf);
		Assert.False(nav.removeAdsDaba.activeSelf);
		Run(9);
		Assert.DoesNotContain("[DOTween Select Graphics Panel] restart Show Select Graphics", Engine.log);
	}

	[Fact]
	public void SettingsBlurThenBoxAndOkStoresTheSliderLevels()
	{
		Open();
		NavigationMenu nav = Find<NavigationMenu>();
		Call("MenuScript.ShowSettings");
		Assert.True(nav.blurBG.raycastTarget);
		Run(0.3f);
		Assert.False(nav.settingsBoxAnimator.GetBool("Show Settings box"));
		Run(0.04f);
		Assert.True(nav.settingsBoxAnimator.GetBool("Show Settings box"));
		Assert.True(nav.blurMat.GetFloat("_Size") > 1);
		// Slider moves go through the host command path, and the volumes must follow at once; the
		// stored levels are checked only after OKForSettings.
		Program.Command(new[] { "slide", "Sound Slider", "0.4" });
		Program.Command(new[] { "slide", "Music Slider", "0.2" });
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Equal(0.2f, SoundManager.instance.bgMusic.volume);
		nav.OKForSettings();
		Assert.True(nav.settingsBoxAnimator.GetBool("Hide Settings box"));
		Run(0.4f);
		Assert.False(nav.blurBG.raycastTarget);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("Sound Level"));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("Music Level"));
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(2, 2)]
	[InlineData(3, 3)]
	public void StoredGraphicsLevelComesBackWithLowForNone(int stored, int level)
	{
		// A stored 0 is never written, so the first row covers the no-key case, which must come
		// back as level 1 and be stored.
		if (stored > 0)
		{
			PlayerPrefs.SetInt("Quality Level", stored);
		}
		Open();
		SettingsManager settings = Find<SettingsManager>();
		Assert.Equal(level, PlayerPrefs.GetInt("Quality Level"));
		Shown("[Quality] " + level);
		Assert.Equal(new[] { level == 1, level == 2, level == 3 }, new[] { settings.lowToggle.isOn, settings.mediumToggle.isOn, settings.highToggle.isOn });
	}

	[Fact]
	public void GraphicsTogglesStoreTheirLevelAndATurnOffChangesNothing()
	{
		Open();
		SettingsManager settings = Find<SettingsManager>();
		settings.HighQualitySettings(true);
		// A toggle turning off is ignored, so level 3 from the high toggle survives the medium
		// toggle's false call.
		settings.MediumQualitySettings(false);
		Assert.Equal(3, PlayerPrefs.GetInt("Quality Level"));
		Assert.Equal("[Quality] 3", Engine.log.Last(l => l.StartsWith("[Quality]")));
		Assert.True(settings.highToggle.isOn && !settings.mediumToggle.isOn && !settings.lowToggle.isOn);
		settings.MediumQualitySettings(true);
		Assert.Equal(2, PlayerPrefs.GetInt("Quality Level"));
		Assert.True(settings.mediumToggle.isOn && !settings.highToggle.isOn);
		settings.LowQualitySettings(true);
		Assert.Equal(1, PlayerPrefs.GetInt("Quality Level"));
	}

	[Theory]
	[InlineData(8192, 256, "Low Quality ")]
	[InlineData(1024, 4096, "Low Quality ")]
	[InlineData(2048, 4096, "Medium Quality")]
	[InlineData(8192, 512, "Medium Quality")]
	[InlineData(4096, 1024, "High Quality")]
	[InlineData(-1, -1, "")]
	public void RecommendedGraphicsFollowTheMemorySizes(int system, int graphics, string text)
	{
		int machine = SystemInfo.systemMemorySize;
		SystemInfo.systemMemorySize = system;
		SystemInfo.graphicsMemorySize = graphics;
		Open();
		// SystemInfo is static engine state shared with later tests, so the sizes are put back
		// straight after Open.
		SystemInfo.systemMemorySize = machine;
		SystemInfo.graphicsMemorySize = 0;
		Assert.Equal(text, Find<SettingsManager>().recommendedSettingsText.text);
		Assert.Equal(text, Find<SettingsManager>().recommendedStartWalaText.text);
	}

	[Fact]
	public void GraphicsPickerBlursInAndOut()
	{
		Open();
		NavigationMenu nav = Find<NavigationMenu>();
		nav.ShowSelectGraphics();
		Run(2);
		Assert.True(nav.blurBG.raycastTarget);
		Assert.InRange(nav.blurMat.GetFloat("_Size"), 3.4f, 3.5f);
		nav.HideGraphicsPanel();
		Run(2);
		Assert.False(nav.blurBG.raycastTarget);
		Assert.InRange(nav.blurMat.GetFloat("_Size"), 0, 0.1f);
	}

	[Fact]
	public void EscapeOpensTheQuitPanelOnceUntilHidden()
	{
		Open();
		Escape();
		// A second Escape while the quit panel is open must not restart its tween.
		Escape();
		Assert.Single(Engine.log, "[DOTween Quit Panel] restart Show Quit");
		Call("NavigationMenu.HideQuit");
		Escape();
		Assert.Equal(2, Engine.log.Count(l => l == "[DOTween Quit Panel] restart Show Quit"));
		Call("NavigationMenu.QuitGame");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuLinksOpenTheirPages()
	{
		Open();
		foreach (string link in new[] { "NavigationMenu.Privacy", "NavigationMenu.Rate", "NavigationMenu.More", "MenuScript.MoreByUs", "MenuScript.RateUs", "MenuScript.Privacy" })
		{
			Call(link);
		}
		Assert.Equal(new[] { "privacy", "rate", "more", "more-by-us", "rate-us", "privacy-policy" }.Select(p => "[URL] https://example.com/" + p), Engine.log.Where(l => l.StartsWith("[URL]")));
		// The click count is one above the six links, so one click is logged besides those the
		// links play.
		Assert.Equal(6, Engine.log.Count(l => l == "[Audio click] play") - 1);
	}

	[Theory]
	[InlineData("NavigationMenu.Play")]
	[InlineData("MenuScript.Play")]
	public void PlayGoesToBusSelectionAfterTheFade(string play)
	{
		Open();
		Call(play);
		// Open's 0.04 s plus these steps place the scene switch between about 0.80 and 0.86 s
		// after the call.
		Run(0.76f);
		Assert.Equal("Menu", Scene);
		Run(0.06f);
		Assert.Equal("Bus Selection", Scene);
		Assert.Single(Engine.log, "[Scene] Bus Selection");
	}

	[Fact]
	public void SecondMenuKeepsTheFirstSoundManagerAndGameManager()
	{
		// Escaping back from Bus Selection loads a second Menu, whose own managers must give way
		// to the first instances so that each name exists once.
		Open("Bus Selection");
		SoundManager sound = SoundManager.instance;
		GameManager game = GameManager.instance;
		Escape();
		Run(0.9f);
		Assert.Equal("Menu", Scene);
		Assert.Same(sound, SoundManager.instance);
		Assert.Same(game, GameManager.instance);
		Assert.Single(Engine.Objects(), o => o.name == "Sound Manager");
		Assert.Single(Engine.Objects(), o => o.name == "Game Manager");
		Assert.True(sound.bgMusic.isPlaying);
	}
}
