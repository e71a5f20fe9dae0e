/*
 * Plays the Game scene through the Play harness. Open loads a scene with a chosen level and bus,
 * Run advances the game by a given number of seconds, and Engine.Contact makes two objects touch.
 * Assertions then read components, PlayerPrefs and the engine log. The tests cover level setup,
 * the helicopter intro, the pick-up and drop run, the timer, pausing, rate-us prompts, blur and
 * leaving the scene. A few also open the Menu and Bus Selection scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	static GameObject Bus
	{
		// Found through its BusScript, so it is whichever bus the level setup enabled.
		get { return Find<BusScript>().gameObject; }
	}

	[Theory]
	[InlineData(0, 3f, 2f)]
	[InlineData(1, 5f, 3f)]
	[InlineData(2, 3.6f, 1.9f)]
	public void LevelSetupPlacesTheChosenBusStationsCameraArrowsAndTimer(int bus, float distance, float height)
	{
		Open("Game", level: 3, bus: bus);
		GamePlayManager game = Find<GamePlayManager>();
		// Only Buses[1] to Buses[3] are checked. Choosing bus b enables just Buses[b + 1], so bus
		// 2 leaves only Buses[3] active.
		Assert.Equal(new[] { bus + 1 }, Enumerable.Range(1, 3).Where(i => game.Buses[i].activeSelf));
		Assert.Same(game.Buses[bus + 1], Bus);
		// Level 3 takes index 3 of the spawn, pick and drop point arrays.
		Assert.Equal(game.busSpawnPoints[3].position, Bus.transform.position);
		Assert.Equal(game.busSpawnPoints[3].rotation, Bus.transform.rotation);
		Assert.Equal(game.pickStationPoints[3].position, game.stationPickGO.transform.position);
		Assert.Equal(game.dropStationPoints[3].position, game.stationDropGO.transform.position);
		Assert.True(game.stationPickGO.activeSelf && game.stationDropGO.activeSelf);
		RCC_Camera camera = Find<RCC_Camera>();
		Assert.Same(Bus.transform, camera.playerCar);
		Assert.Equal((distance, height), (camera.TPSDistance, camera.TPSHeight));
		// At the start, only the current level's "Come" arrow exists. The "Back" arrow appears
		// only after the pick-up.
		Assert.NotNull(Obj("Arrow 3 Come"));
		Assert.Null(Obj("Arrow 2 Come"));
		Assert.Null(Obj("Arrow 3 Back"));
		Assert.Equal(80, Find<TimerScript>().time);
		Assert.False(Find<TimerScript>().isTimeStarted);
		Assert.True(Find<NavigationGamePlay>().gamePlayMusic.isPlaying);
		Assert.False(SoundManager.instance.bgMusic.isPlaying);
	}

	[Fact]
	public void HelicopterLandsSwitchesCamerasDropsTheMembersAndFliesAway()
	{
		Open("Game");
		HeliEvents heli = Find<HeliEvents>();
		heli.StartLanding();
		// The landing flag is set after a one-second wait. It is still false at 0.96 s and true by
		// 1.02 s.
		Run(0.96f);
		Assert.False(heli.HeliAnimator.GetBool("Start Landing"));
		Run(0.06f);
		Assert.True(heli.HeliAnimator.GetBool("Start Landing"));
		heli.TurnOnCam2();
		Assert.Equal((false, true, false), (heli.cam1.activeSelf, heli.cam2.activeSelf, heli.cam3.activeSelf));
		heli.TurnOnCam3();
		Assert.Equal((false, false, true), (heli.cam1.activeSelf, heli.cam2.activeSelf, heli.cam3.activeSelf));
		heli.DropMembers();
		Assert.False(heli.cam3.activeSelf);
		Assert.True(Find<GamePlayManager>().gameIsStarted);
		Assert.True(Find<TimerScript>().isTimeStarted);
		heli.GoBackHeli();
		Assert.False(heli.HeliAnimator.enabled);
		Assert.True(heli.GetComponent<SWS.bezierMove>().enabled);
	}

	[Fact]
	public void FastForwardRunsScaledWaitsEightTimesAsFast()
	{
		Open("Game");
		HeliEvents heli = Find<HeliEvents>();
		Find<GamePlayManager>().FastForwardAnim();
		heli.StartLanding();
		// With fast forward on, the same one-second wait is over by 0.14 s, in line with 1/8 s.
		Run(0.14f);
		Assert.True(heli.HeliAnimator.GetBool("Start Landing"));
		Find<GamePlayManager>().NormalAnim();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PickThenDropCompletesTheLevel()
	{
		Open("Game", level: 3);
		GamePlayManager game = Find<GamePlayManager>();
		// Touching the pick station before DropMembers does not spawn the back arrow. Touching the
		// drop station before a pick-up does not complete the level.
		Engine.Contact(Bus, game.stationPickGO);
		Assert.Null(Obj("Arrow 3 Back"));
		Find<HeliEvents>().DropMembers();
		Engine.Contact(Bus, game.stationDropGO);
		Assert.False(game.CompletePanelAnimator.gameObject.activeSelf);
		Engine.Contact(Bus, game.stationPickGO);
		Assert.NotNull(Obj("Arrow 3 Back"));
		Assert.Null(Obj("Arrow 3 Come"));
		// The timer started at DropMembers. Each tick lasts a second plus a frame, so 62 ticks fit
		// in 63.3 s, which the text below shows as "01:02".
		Run(63.3f);
		Engine.Contact(Bus, game.stationDropGO);
		// Finishing level 3 unlocks Level4 and adds 500 cash to the starting zero.
		Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("01:02", game.timeLeft.text);
		Assert.False(Find<TimerScript>().isTimeStarted);
		Assert.True(game.CompletePanelAnimator.gameObject.activeSelf);
		Assert.True(game.CompletePanelAnimator.GetBool("Show Fail Panel"));
		Assert.Equal(0, Bus.GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume);
		// Only the latest Unity Ads entry is checked, because earlier ones may exist.
		Assert.Equal("[Unity Ads] video", Engine.log.Last(l => l.StartsWith("[Unity Ads]")));
		// The rate-us panel appears about two seconds after completion.
		Run(2.02f);
		Shown("[DOTween Rate Us Panel] restart Show Rate Us");
		Assert.NotNull(Obj("Rate Us Panel"));
	}

	[Theory]
	[InlineData(5, false, true)]
	[InlineData(9, false, true)]
	[InlineData(4, false, false)]
	[InlineData(10, false, false)]
	[InlineData(3, true, false)]
	public void RateUsFollowsOnlyLevels3579AndNotOnceRated(int level, bool rated, bool asked)
	{
		if (rated)
		{
			PlayerPrefs.SetInt("Rated", 1);
		}
		Open("Game", level: level);
		Find<GamePlayManager>().LevelComplete();
		Run(2.02f);
		Assert.Equal(asked, Engine.log.Contains("[DOTween Rate Us Panel] restart Show Rate Us"));
	}

	[Fact]
	public void TimerTicksEachRealSecondBeepsFromTenAndFailsAtZero()
	{
		Open("Game");
		TimerScript timer = Find<TimerScript>();
		Find<NavigationGamePlay>().Siren();
		Find<HeliEvents>().DropMembers();
		// A tick waits a real second, and the next starts at the following frame.
		Run(1.04f);
		// The bar fills as time over 60, so 59 left gives 1 − 1/60.
		Assert.Equal(59, timer.time);
		Assert.Equal(1 - 1 / 60f, timer.timersBG.fillAmount, 4);
		Run(48.9f);
		Assert.False(timer.beepSound.isPlaying);
		// At about 51 s, ten seconds are left and the beeping has started. About 10.5 s later the
		// time runs out and the run fails: sounds stop, the bus is frozen and a Heyzap
		// interstitial is shown.
		Run(1.1f);
		Assert.Equal(10, timer.time);
		Assert.True(timer.beepSound.isPlaying);
		Run(10.5f);
		Assert.False(timer.isTimeStarted);
		Assert.True(Find<GamePlayManager>().FailPanelAniamtor.GetBool("Show Fail Panel"));
		Assert.False(timer.beepSound.isPlaying);
		Assert.False(Find<NavigationGamePlay>().SirenSound.isPlaying);
		Assert.True(Bus.GetComponent<Rigidbody>().isKinematic);
		Shown("[Heyzap] interstitial");
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PauseFreezesTimeAndResumeRestartsTheTimerOnlyOnceTheRunHasBegun(bool begun)
	{
		Open("Game");
		GamePlayManager game = Find<GamePlayManager>();
		Find<NavigationGamePlay>().Siren();
		// Without DropMembers the timer never started, so resuming must not start it.
		if (begun)
		{
			Find<HeliEvents>().DropMembers();
		}
		game.PauseGame();
		Assert.True(game.PausePanelAnimator.GetBool("Show Pause Panel"));
		Assert.False(Find<TimerScript>().isTimeStarted);
		Assert.False(Find<NavigationGamePlay>().SirenSound.isPlaying);
		// Time scale reads 0 once the pause has taken effect.
		Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		game.ResumeGame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find<NavigationGamePlay>().SirenSound.isPlaying);
		Assert.Equal(begun, Find<TimerScript>().isTimeStarted);
		Assert.True(game.PausePanelAnimator.gameObject.activeSelf);
		// After resuming, the pause panel stays active for a short while and is gone by 0.72 s.
		Run(0.72f);
		Assert.False(game.PausePanelAnimator.gameObject.activeSelf);
	}

	[Fact]
	public void SirenTogglesAndTheRateUsPanelShowsHidesAndRates()
	{
		Open("Game");
		NavigationGamePlay nav = Find<NavigationGamePlay>();
		nav.Siren();
		Assert.True(nav.SirenSound.isPlaying && nav.sirenButton.GetComponent<Animator>().GetBool("Siren On"));
		nav.Siren();
		Assert.False(nav.SirenSound.isPlaying);
		Assert.True(nav.sirenButton.GetComponent<Animator>().GetBool("Siren Off"));
		nav.ShowEnjoyingPanel();
		Assert.True(nav.blurBG.raycastTarget);
		nav.HideEnjoyingPanel();
		Assert.False(nav.blurBG.raycastTarget);
		nav.RateNow();
		Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
		// Substring(32) drops the 32-character "[DOTween Rate Us Panel] restart " prefix. RateNow
		// hides the panel once more, which gives the second "Hide Rate Us".
		Assert.Equal(new[] { "Show Rate Us", "Hide Rate Us", "Hide Rate Us" }, Engine.log.Where(l => l.StartsWith("[DOTween Rate Us Panel]")).Select(l => l.Substring(32)));
		Call("GamePlayManager.MoreByUs");
		Call("GamePlayManager.RateUs");
		// Three URL openings are logged once RateNow, MoreByUs and RateUs have run.
		Assert.Equal(3, Engine.log.Count(l => l.StartsWith("[URL] https://")));
	}

	[Theory]
	[InlineData("Menu", "NavigationMenu")]
	[InlineData("Bus Selection", "MoveBus")]
	[InlineData("Game", "NavigationGamePlay")]
	public void BlurEasesInAndOut(string scene, string owner)
	{
		Open(scene);
		Call(owner + ".DoBlur");
		Run(2);
		Object target = Target(owner);
		// Each owner is a different type, so the blurMat field is read by reflection. Its _Size
		// eases up to about 3.4–3.5 within two seconds and back to near 0.
		Material blur = (Material)target.GetType().GetField("blurMat").GetValue(target);
		Assert.InRange(blur.GetFloat("_Size"), 3.4f, 3.5f);
		Call(owner + ".DoUnblur");
		Run(2);
		Assert.InRange(blur.GetFloat("_Size"), 0, 0.1f);
	}

	[Theory]
	[InlineData("GamePlayManager.Restart", "Game")]
	[InlineData("GamePlayManager.GotoMenu", "Menu")]
	[InlineData("GamePlayManager.GotoLevelSelect", "Level Selection")]
	[InlineData("NavigationGamePlay.GoToMenu", "Menu")]
	public void LeavingTheGameFadesThenLoads(string leave, string scene)
	{
		Open("Game");
		// Fast forward shortens the fade, so the scene is still Game at 0.76 s and the next scene
		// loads by 0.82 s.
		Find<GamePlayManager>().FastForwardAnim();
		Call(leave);
		Assert.True(Obj("Fade Outgoing").GetComponent<Animator>().GetBool("Fade Outgoing"));
		Run(0.76f);
		Assert.Equal("Game", Scene);
		Engine.log.Clear();
		Run(0.06f);
		// Take(1) checks that the first entry after clearing is the scene load.
		Assert.Equal(new[] { "[Scene] " + scene }, Engine.log.Take(1));
	}

	[Fact]
	public void ArrowsScrollTheirOwnTextureLeft()
	{
		Open("Game");
		Renderer arrow = Obj("Arrow 1 Come").GetComponent<Renderer>();
		float offset = arrow.material.mainTextureOffset.x;
		Run(1);
		// The offset falls by 0.5 per second. Reading .material gives the arrow its own material
		// copy, so sharedMaterial keeps its 0 offset.
		Assert.Equal(offset - 0.5f, arrow.material.mainTextureOffset.x, 3);
		Assert.Equal(0, arrow.sharedMaterial.mainTextureOffset.x);
	}
}
