using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Velnotia;
using Velnotia.TextureBlock;

/// <summary>
/// The five scenes as Unity's scene files hold them: the objects under the names the scripts look
/// up, their components and Inspector values. Sprites and materials are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Level numbers run from 1 to 10. Arrays indexed by level are sized Levels + 1, so that a
	/// level's number is its index.
	/// </summary>
	public const int Levels = 10;

	public static void Register()
	{
		Engine.Register("Menu", Menu);
		Engine.Register("Bus Selection", BusSelection);
		Engine.Register("Level Selection", LevelSelection);
		Engine.Register("Loading Scene", () =>
		{
			// The Loading Scene holds its own manager plus the same Loading object with an
			// Animator that the Game scene builds.
			Add<LoadingSceneOwnScript>("Loading Scene Manager");
			Loading();
		});
		Engine.Register("Game", Game);
	}

	static void Menu()
	{
		SoundManager sound = Add<SoundManager>("Sound Manager");
		sound.bgMusic = Add<AudioSource>("menu music", sound.transform);
		sound.click = Add<AudioSource>("click", sound.transform);
		sound.error = Add<AudioSource>("error", sound.transform);
		sound.cheers = Add<AudioSource>("cheers", sound.transform);
		Add<GameManager>("Game Manager");

		GambitADS ads = Add<GambitADS>("Gambit Ads");
		ads.unityID = "YOUR_UNITY_GAME_ID";
		ads.admobBannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
		ads.admobInterID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		ads.heyzapId = "YOUR_HEYZAP_PUBLISHER_ID";
		ads.vungleAppID = "YOUR_VUNGLE_APP_ID";
		// AdsTests expects this placement ID itself in the Vungle log line.
		ads.vunglePlacementID = "YOUR_VUNGLE_PLACEMENT_ID";

		NavigationMenu nav = Add<NavigationMenu>("Navigation Menu");
		nav.privacyLink = "https://example.com/privacy";
		nav.rateLink = "https://example.com/rate";
		nav.moreLink = "https://example.com/more";
		// Only the menu hands its fade animator to a script. The other scenes build an object
		// named Fade Outgoing and drop the result, and the tests find it by that name.
		nav.FadeOutgoingAnimator = Fade();
		nav.settingsBlurAnimator = Add<Animator>("Settings Blur");
		nav.settingsBoxAnimator = Add<Animator>("Settings Box");
		nav.soundSlider = Add<Slider>("Sound Slider", nav.settingsBoxAnimator.transform);
		nav.musicSlider = Add<Slider>("Music Slider", nav.settingsBoxAnimator.transform);
		nav.soundSlider.onValueChanged = nav.SetSoundLevel;
		nav.musicSlider.onValueChanged = nav.SetMuiscLevel;
		nav.quitPanel = Add<DOTweenAnimation>("Quit Panel");
		nav.selectGraphicstPanel = Add<DOTweenAnimation>("Select Graphics Panel");
		// NavigationMenu must declare every field that Shop sets, or Set throws.
		Shop(nav);

		SettingsManager settings = Add<SettingsManager>("Settings Manager");
		// The quality toggles go under the Select Graphics Panel, while the recommended-settings
		// text goes under the Settings Box.
		Transform graphics = nav.selectGraphicstPanel.transform;
		settings.lowToggle = Add<Toggle>("Low", graphics);
		settings.mediumToggle = Add<Toggle>("Medium", graphics);
		settings.highToggle = Add<Toggle>("High", graphics);
		settings.recommendedStartWalaText = Add<Text>("Recommended", graphics);
		settings.recommendedSettingsText = Add<Text>("Recommended Settings", nav.settingsBoxAnimator.transform);

		MenuScript menu = Add<MenuScript>("Menu Script");
		// Set reaches these fields by name, public or not.
		Set(menu, "More_By_Us_URL", "https://example.com/more-by-us");
		Set(menu, "Rate_Us", "https://example.com/rate-us");
		Set(menu, "Privacy_Policy", "https://example.com/privacy-policy");
	}

	static void BusSelection()
	{
		MoveBus garage = Add<MoveBus>("Garage Trigger");
		garage.gameObject.AddComponent<BoxCollider>();
		garage.handBrake = Add<Button>("Handbrake");
		garage.handBrake.gameObject.AddComponent<RCC_UIController>();
		garage.move = Add<Button>("Move");
		garage.move.gameObject.AddComponent<RCC_UIController>();
		// Buses stand 20 apart along z: Bus 1 at 0, Bus 2 at -20 and Bus 3 at -40, the same spots
		// as Bus Points 2 and 3.
		Rigidbody[] buses = new Rigidbody[3];
		for (int i = 0; i < 3; i++)
		{
			buses[i] = Add<Rigidbody>("Bus " + (i + 1));
			buses[i].gameObject.tag = "Player";
			// GarageTests make contact between these buses and the Garage Trigger, so each bus
			// needs a collider.
			buses[i].gameObject.AddComponent<BoxCollider>();
			buses[i].transform.localPosition = new Vector3(0, 0, -20 * i);
		}
		garage.rb1 = buses[0];
		garage.rb2 = buses[1];
		garage.rb3 = buses[2];
		garage.busPoint2 = new GameObject("Bus Point 2");
		garage.busPoint2.transform.localPosition = new Vector3(0, 0, -20);
		garage.busPoint3 = new GameObject("Bus Point 3");
		garage.busPoint3.transform.localPosition = new Vector3(0, 0, -40);
		garage.lockPopAnimator = Add<Animator>("Lock");
		garage.blackStripAnimator = Add<Animator>("Black Strip");
		// The second bus costs 2000 and the third 3000; GarageTests take these amounts from Cash.
		garage.price2000 = new Sprite { name = "Price 2000" };
		garage.price3000 = new Sprite { name = "Price 3000" };
		garage.PriceStrip = Add<Image>("Price Strip", garage.blackStripAnimator.transform);
		garage.selectBtnAnimator = Add<Animator>("Select Button");
		garage.purchaseBtnAnimator = Add<Animator>("Purchase Button");
		Shop(garage);
		Fade();
	}

	static void LevelSelection()
	{
		LevelManager levels = Add<LevelManager>("Level Manager");
		levels.totalLevels = Levels;
		// Slot 0 of these three arrays stays empty, since the loop fills 1 to Levels.
		levels.levelButtons = new Button[Levels + 1];
		levels.levelStatusBools = new bool[Levels + 1];
		levels.levelNumsImages = new Sprite[Levels + 1];
		levels.lockLevelImage = new Sprite { name = "Level Lock" };
		levels.baraLock = new Sprite { name = "Bara Lock" };
		levels.baraTick = new Sprite { name = "Bara Tick" };
		for (int i = 1; i <= Levels; i++)
		{
			Button button = Add<Button>("Level " + i);
			button.image = button.gameObject.AddComponent<Image>();
			// Every button starts with the lock sprite. An open level gets its own sprite, named
			// after the level, in its place.
			button.image.sprite = levels.lockLevelImage;
			// The Bara image must be the button's first child; it shows the lock or the tick.
			Add<Image>("Level " + i + " Bara", button.transform);
			levels.levelButtons[i] = button;
			levels.levelNumsImages[i] = new Sprite { name = "Level " + i };
		}
		levels.levelLockedStrip = Add<Animator>("Level Locked Strip");
		Fade();
	}

	static void Game()
	{
		GamePlayManager manager = Add<GamePlayManager>("Game Play Manager");
		// Buses sit at indexes 1 to 3 and slot 0 stays empty, so a selected bus 0 to 2 is
		// Buses[selected + 1].
		manager.Buses = new GameObject[4];
		for (int i = 1; i <= 3; i++)
		{
			GameObject bus = new GameObject("Bus " + i) { tag = "Player" };
			bus.AddComponent<RCC_CarControllerV3>();
			bus.AddComponent<Rigidbody>();
			bus.AddComponent<BoxCollider>();
			bus.AddComponent<BusScript>();
			// All buses start inactive; level setup activates only the chosen one.
			bus.SetActive(false);
			manager.Buses[i] = bus;
		}
		// Spawn, pick and drop points lie 200 apart on x, and each level sits 50 further on z:
		// Pick Point 3 is at (200, 0, 150). All 11 slots, 0 included, are filled.
		manager.busSpawnPoints = Points("Spawn Point", 0);
		manager.pickStationPoints = Points("Pick Point", 200);
		manager.dropStationPoints = Points("Drop Point", 400);
		manager.stopPointsPositions = new Transform[0];
		// Stations and panels start inactive; level setup moves both stations and shows them.
		manager.stationPickGO = Station("Station Pick");
		manager.stationDropGO = Station("Station Drop");
		manager.FailPanelAniamtor = Panel("Fail Panel");
		manager.CompletePanelAnimator = Panel("Complete Panel");
		manager.PausePanelAnimator = Panel("Pause Panel");
		Transform pause = manager.PausePanelAnimator.transform;
		manager.resumeBtn = Add<DOTweenAnimation>("Resume Button", pause);
		manager.restartBtn = Add<DOTweenAnimation>("Restart Button", pause);
		manager.homeBtn = Add<DOTweenAnimation>("Home Button", pause);
		manager.rateBtn = Add<DOTweenAnimation>("Rate Button", pause);
		manager.moreBtn = Add<DOTweenAnimation>("More Button", pause);
		manager.cashEarned = Add<Text>("Cash Earned", manager.CompletePanelAnimator.transform);
		manager.cashEarned.text = "500";
		manager.timeLeft = Add<Text>("Time Taken", manager.CompletePanelAnimator.transform);
		manager.adsNotAvailable = Add<Animator>("Ads Not Available");
		Add<RCC_Camera>("RCC Camera");

		TimerScript timer = Add<TimerScript>("Timer");
		// Indexed by level number with slot 0 included, so 11 entries are needed; level 3 gets 80
		// s.
		timer.LevelTimers = new float[] { 60, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150 };
		timer.timersBG = Add<Image>("Timer Fill", timer.transform);
		timer.beepSound = Add<AudioSource>("beep", timer.transform);
		timer.timeLeft = Add<Text>("Timer Text", timer.transform);

		NavigationGamePlay nav = Add<NavigationGamePlay>("Navigation Game Play");
		nav.sirenButton = Add<Button>("Siren Button");
		nav.sirenButton.gameObject.AddComponent<Animator>();
		nav.SirenSound = Add<AudioSource>("siren", nav.transform);
		nav.gamePlayMusic = Add<AudioSource>("game music", nav.transform);
		nav.speedToBlur = 5;
		nav.speedToUnBlur = 5;
		nav.blurMat = new Material { name = "Blur" };
		nav.blurBG = Add<Image>("Blur", null, false);
		nav.areYouEnjoyingPanel = Add<DOTweenAnimation>("Rate Us Panel", null, false);
		nav.rateLink = "https://example.com/rate";

		LevelDisablingScript arrows = Add<LevelDisablingScript>("Level Disabling");
		Material arrowMaterial = new Material { name = "Arrow" };
		for (int i = 1; i <= Levels; i++)
		{
			// One array serves as both the enabled and the come arrows of a level, so both fields
			// name the same object.
			GameObject[] come = { Arrow("Arrow " + i + " Come", arrowMaterial) };
			// Field names are built from the level number, as in lvl3ComeArrows. Each must exist
			// for every level up to Levels, or Set throws.
			Set(arrows, "lvl" + i + "EnabledIArrows", come);
			Set(arrows, "lvl" + i + "ComeArrows", come);
			Set(arrows, "lvl" + i + "BackArrows", new[] { Arrow("Arrow " + i + " Back", arrowMaterial) });
		}

		HeliEvents heli = Add<HeliEvents>("Helicopter");
		heli.HeliAnimator = heli.gameObject.AddComponent<Animator>();
		// The flight path starts off; GoBackHeli turns it on.
		heli.gameObject.AddComponent<SWS.bezierMove>().enabled = false;
		// Camera 1 starts active and cameras 2 and 3 inactive, the state the helicopter events
		// switch from.
		heli.cam1 = new GameObject("Camera 1");
		heli.cam2 = Add<Transform>("Camera 2", null, false).gameObject;
		heli.cam3 = Add<Transform>("Camera 3", null, false).gameObject;

		Loading();
		GameObject road = Add<TextureBlock>("Road").gameObject;
		road.GetComponent<BezierCurve>().Reset();
		road.AddComponent<BezierSpline>().Reset();
		Fade();
	}

	/// <summary>
	/// The cash, blur and remove-ads parts that the menu and the garage share under the same field
	/// names.
	/// </summary>
	static void Shop(MonoBehaviour owner)
	{
		// These fields are set by name because the two owners are different types, and each must
		// declare every name below.
		Set(owner, "cashText", Add<Text>("Cash"));
		Set(owner, "speedToBlur", 5f);
		Set(owner, "speedToUnBlur", 5f);
		Set(owner, "blurMat", new Material { name = "Blur" });
		Set(owner, "blurBG", Add<Image>("Blur"));
		Set(owner, "adsButton", new GameObject("Remove Ads Button"));
		Transform box = Add<DOTweenAnimation>("Remove Ads Box").transform;
		Set(owner, "yesButton", Add<Button>("Yes", box).gameObject);
		Set(owner, "noButton", Add<Button>("No", box).gameObject);
		// The box object itself is removeAdsDaba, with Yes and No as its children.
		Set(owner, "removeAdsDaba", box.gameObject);
		Set(owner, "adsNotAvailable", Add<Animator>("Ads Not Available"));
		Animator notEnoughCash = Add<Animator>("Not Enough Cash");
		notEnoughCash.gameObject.AddComponent<Image>();
		Set(owner, "notEnoughCashAnimator", notEnoughCash);
		Set(owner, "adsRemovedSprite", new Sprite { name = "Ads Removed" });
		Set(owner, "addCashUsingWalaDaba", Add<DOTweenAnimation>("Add Cash Box"));
	}

	static Animator Fade()
	{
		return Add<Animator>("Fade Outgoing");
	}

	static void Loading()
	{
		Add<LoadingOwnScript>("Loading").gameObject.AddComponent<Animator>();
	}

	static Transform[] Points(string name, float x)
	{
		Transform[] points = new Transform[Levels + 1];
		for (int i = 0; i <= Levels; i++)
		{
			points[i] = Add<Transform>(name + " " + i);
			points[i].position = new Vector3(x, 0, 50 * i);
			points[i].rotation = Quaternion.Euler(0, 90, 0);
		}
		return points;
	}

	static GameObject Station(string name)
	{
		return Add<BoxCollider>(name, null, false).gameObject;
	}

	static Animator Panel(string name)
	{
		return Add<Animator>(name, null, false);
	}

	static GameObject Arrow(string name, Material material)
	{
		// Arrows start inactive and share one material. GameTests expect only each arrow's own
		// material instance to scroll.
		ArrowScript arrow = Add<ArrowScript>(name, null, false);
		arrow.speed = 0.5f;
		arrow.gameObject.AddComponent<MeshRenderer>().sharedMaterial = material;
		return arrow.gameObject;
	}

	/// <summary>
	/// A new object holding T (the Transform it already has, where T is Transform).
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.SetActive(active);
		return o.GetComponent<T>() ?? o.AddComponent<T>();
	}

	/// <summary>
	/// An Inspector value, public or [SerializeField].
	/// </summary>
	static void Set(object owner, string field, object value)
	{
		// GetField gives null for a name the type does not declare, so a misspelled field fails
		// here with a NullReferenceException. NonPublic does not reach private fields declared on
		// a base class.
		owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
	}
}
