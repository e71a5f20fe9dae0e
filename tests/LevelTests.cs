/*
 * Drives the level-selection and loading scenes through the shared Play harness. Each test seeds
 * PlayerPrefs before Open, then advances simulated time with Run. It checks scene names, button
 * sprites, animator flags and the engine log. Lock state comes from stored "LevelN" keys, and the
 * loading scene's timed ads and hand-off to the game are pinned to particular seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level Selection and the Loading Scene.
/// </summary>
public class LevelTests : Play
{
	[Fact]
	public void LevelsShowLockedOrOpenFromStoredPrefsAndLevelOneIsAlwaysOpen()
	{
		// Only level 3 is stored, so levels 1 and 3 should read open and level 2 locked; level 1
		// is open without any key, and its key is written back as 1.
		PlayerPrefs.SetInt("Level3", 1);
		Open("Level Selection", level: 0);
		LevelManager levels = Find<LevelManager>();
		Assert.Equal(new[] { 1, 3 }, Enumerable.Range(1, 10).Where(i => levels.levelStatusBools[i]));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		Assert.Equal("Level 3", levels.levelButtons[3].image.sprite.name);
		Assert.Same(levels.baraTick, levels.levelButtons[3].transform.GetChild(0).GetComponent<Image>().sprite);
		Assert.Same(levels.lockLevelImage, levels.levelButtons[2].image.sprite);
		Assert.Same(levels.baraLock, levels.levelButtons[2].transform.GetChild(0).GetComponent<Image>().sprite);
	}

	[Fact]
	public void ALockedLevelShowsTheStripAndAnOpenOneLoads()
	{
		PlayerPrefs.SetInt("Level3", 1);
		Open("Level Selection", level: 0);
		LevelManager levels = Find<LevelManager>();
		// Open was given level: 0, so levelToLoad staying 0 shows that clicking the locked level
		// chose nothing.
		levels.LoadThisLevel(2);
		Assert.True(levels.levelLockedStrip.GetBool("Show Level Locked"));
		Assert.True(SoundManager.instance.error.isPlaying);
		Assert.Equal(0, GameManager.instance.levelToLoad);
		Run(1);
		Assert.Equal("Level Selection", Scene);
		levels.LoadThisLevel(3);
		Assert.Equal(3, GameManager.instance.levelToLoad);
		Run(0.82f);
		Assert.Equal("Loading Scene", Scene);
	}

	[Fact]
	public void EscapeGoesBackToBusSelection()
	{
		Open("Level Selection");
		Escape();
		Run(0.82f);
		Assert.Equal("Bus Selection", Scene);
	}

	[Fact]
	public void LoadingHoldsTheGameUntil625WithAnInterstitialAt6()
	{
		Open("Loading Scene");
		// Open already ran 0.04 s, so these steps put the interstitial between about 5.94 and 6.04
		// s and the switch to Game between 6.24 and 6.34 s.
		Run(5.9f);
		Assert.DoesNotContain("[AdMob] interstitial", Engine.log);
		Run(0.1f);
		Shown("[AdMob] interstitial");
		Assert.False(GameManager.instance.startOfGame);
		Run(0.2f);
		Assert.True(GameManager.instance.startOfGame);
		Shown("[Animator Loading] trigger Hide Loading");
		Assert.Equal("Loading Scene", Scene);
		Run(0.1f);
		Assert.Equal("Game", Scene);
		Assert.True(Obj("Loading").GetComponent<Animator>().GetBool("Hide Loading"));
		Assert.DoesNotContain("[StartApp] interstitial", Engine.log);
	}

	[Fact]
	public void LaterLoadsShowTheOverlaysInterstitialToo()
	{
		Open("Loading Scene");
		Run(6.3f);
		// Reloading the scene in the same run is what brings the second network's interstitial,
		// which a single load never logs.
		UnityEngine.SceneManagement.SceneManager.LoadScene("Loading Scene");
		Run(6.1f);
		Shown("[StartApp] interstitial");
	}

	[Fact]
	public void LoadingShowsNoAdsOnceRemoved()
	{
		PlayerPrefs.SetInt("Ads Removed", 1);
		Open("Loading Scene");
		Run(6.3f);
		Assert.Equal("Game", Scene);
		Assert.DoesNotContain(Engine.log, l => l.Contains("interstitial") || l.Contains("banner"));
	}
}
