/*
 * Checks the game's scripts end to end through Host and the engine stubs. Each test resets the
 * static world with Open, starts in PlayScene as the game does and moves to the level under test.
 * It then drives clicks, drags, slider moves and frames, and asserts on positions, PlayerPrefs
 * values, component states and the exact lines logged. Timings count whole frames of Host.Step.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using Scrolling;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Each character's x after SelectCharacter loads, in CharacterNames order: 275 apart, the
	/// first on the centre box at -800.
	/// </summary>
	static readonly float[] Row = { -800, -525, -250, 25, 300, 575, 850 };

	// The game started afresh in PlayScene, then taken to the level named, with the log cleared.
	static void Open (string level = "PlayScene")
	{
		// Reset also destroys the kept GameController, and GameController.instance still points at
		// it; the bool conversion makes a destroyed object false, so the next copy takes over in
		// Awake. Opening PlayScene first gives every level the kept objects the game starts with.
		PlayerLoop.Reset ();
		Host.Register ();
		Application.LoadLevel ("PlayScene");
		PlayerLoop.Frame (Host.Step);
		if (level != "PlayScene") {
			Application.LoadLevel (level);
			PlayerLoop.Frame (Host.Step);
		}
		PlayerLoop.Log.Clear ();
	}

	static T Find<T> (string name) where T : class
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	static float X (string name)
	{
		return GameObject.Find (name).transform.localPosition.x;
	}

	static string[] ActiveGrids ()
	{
		return Host.GridNames.Where (grid => GameObject.Find (grid)).ToArray ();
	}

	static void Press (string button)
	{
		Host.Click (button);
		Host.Run (0.1f);
	}

	[Fact]
	public void EachSoundPlaysItsClipOnceInAnyScene ()
	{
		Open ("SelectCharacter");
		foreach (GameController.sfxSoundsOfScene sound in Enum.GetValues<GameController.sfxSoundsOfScene> ()) {
			PlayerLoop.Log.Clear ();
			GameController.instance.SourceForSfxSounds (sound);
			Assert.Equal (new[] { "PlayOneShot " + sound }, PlayerLoop.Log);
		}
	}

	[Fact]
	public void PlayLoadsTheCharactersAndAsksForTheBanner ()
	{
		Open ();
		Host.Click ("PlayButton");
		// The ad stub loads at once, so the banner is shown within the same click.
		Assert.Equal (new[] { "PlayOneShot SpecialClick", "LoadLevel SelectCharacter", "ToGetBanner" }, PlayerLoop.Log.Take (3));
		Assert.Contains ("Banner shown", PlayerLoop.Log);
		PlayerLoop.Frame (Host.Step);
		Assert.Equal ("SelectCharacter", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensTheStoreOfThePlatform ()
	{
		Open ();
		Host.Click ("MoreGamesButton");
		// The platform changes between clicks; Log [2] is the second click's sound and Log [3] its
		// URL.
		Application.platform = RuntimePlatform.Android;
		Host.Click ("MoreGamesButton");
		Assert.Equal ("PlayOneShot ButtonClick", PlayerLoop.Log [0]);
		Assert.StartsWith ("OpenURL https://itunes.apple.com/", PlayerLoop.Log [1]);
		Assert.StartsWith ("OpenURL https://play.google.com/store/apps/developer", PlayerLoop.Log [3]);
	}

	[Fact]
	public void BlinkEventsShowAndHideTheEyes ()
	{
		Open ();
		MoreGamesButton button = Find<MoreGamesButton> ("MoreGamesButton");
		button.EnablePartialEyes ();
		button.EnableClosedEyes ();
		Assert.True (GameObject.Find ("PartiallyClosed") && GameObject.Find ("FullyClosed"));
		button.DisableClosedlEyes ();
		Assert.True (GameObject.Find ("PartiallyClosed") && !GameObject.Find ("FullyClosed"));
		button.DisablePartialEyes ();
		Assert.False (GameObject.Find ("PartiallyClosed"));
	}

	[Fact]
	public void CloudDriftsRightLoopsBackAndEscapeQuits ()
	{
		Open ();
		Host.Run (0.4f);
		// After 24 frames the cloud should be a little right of its start at 820; after 48, back
		// at the left near -803.
		Assert.InRange (X ("Cloud"), 822f, 822.2f);
		Host.Run (0.4f);
		Assert.InRange (X ("Cloud"), -804f, -802f);
		PlayerLoop.PressKey (KeyCode.Escape);
		PlayerLoop.Frame (Host.Step);
		// PressKey holds Escape for the next frame only, and Quit is the one line logged.
		Assert.Equal ("Quit", PlayerLoop.Log.Single ());
	}

	[Fact]
	public void WaveOffsetFollowsTime ()
	{
		Open ();
		Host.Run (1);
		// Open already ran one frame, so Time.time is 61 / 60 s here, not 1; hence the check
		// against Time.time.
		Assert.Equal (-(Time.time * 0.009f), Find<Renderer> ("Wave").material.mainTextureOffset.x, 5);
	}

	[Fact]
	public void CarouselLaysOutAndSnapsAfterADrag ()
	{
		Open ("SelectCharacter");
		Assert.Equal (Row, Host.CharacterNames.Select (X));
		Assert.Equal (-1275, X ("LeftCollision"));
		Assert.Equal (1125, X ("RightCollision"));
		// -600 for 30 frames moves every character -300, so Fish reaches -825, nearest the centre;
		// the snap then brings it to -800.
		Host.Drag (-600, 0.5f);
		Assert.Equal ("PlayOneShot Swipe", PlayerLoop.Log [0]);
		Assert.True (Find<ScrollRect> ("Panel").inertia);
		// Both buttons stay not interactable while the row moves, and come back once it has
		// snapped.
		Assert.False (Find<Button> ("NextButton").interactable || Find<Button> ("PreviousButton").interactable);
		Host.Run (1);
		Assert.Equal (-800, X ("Fish"), 1);
		Assert.Equal (-525, X ("SeaHorse"), 1);
		Assert.True (Find<Button> ("NextButton").interactable && Find<Button> ("PreviousButton").interactable);
	}

	[Fact]
	public void SnapWaitsForTheDragToEndAndTheScrollToSlow ()
	{
		Open ("SelectCharacter");
		HorizontalScrollSnap snap = Find<HorizontalScrollSnap> ("Panel");
		snap.OnBeginDrag ();
		foreach (string name in Host.CharacterNames)
			GameObject.Find (name).transform.Translate (new Vector3 (50, 0));
		Host.Run (0.1f);
		// While dragging, a row 50 off centre is not pulled back.
		Assert.Equal (-750, X ("Crab"));
		snap.OnEndDrag ();
		// After the drag ends, 150 either way still holds the snap off. At 50 it starts on the
		// next frame, moving Crab left and locking Next for that frame only.
		foreach (float velocity in new[] { 150f, -150f }) {
			Find<ScrollRect> ("Panel").velocity = new Vector2 (velocity, 0);
			Host.Run (0.1f);
			Assert.Equal (-750, X ("Crab"));
		}
		Find<ScrollRect> ("Panel").velocity = new Vector2 (50, 0);
		PlayerLoop.Frame (Host.Step);
		Assert.True (X ("Crab") < -750);
		Assert.False (Find<Button> ("NextButton").interactable);
		PlayerLoop.Frame (Host.Step);
		Assert.True (Find<Button> ("NextButton").interactable);
	}

	[Fact]
	public void CentredCharacterIsFocusedUntilItLeaves ()
	{
		Open ("SelectCharacter");
		AssertCentred ("Crab", 0);
		Press ("NextButton");
		AssertCentred ("Fish", 1);
		Assert.Equal (1, GameObject.Find ("Crab").transform.localScale.x);
		Assert.False (Find<Animator> ("Crab").GetBool ("toPlayTheAnimation"));
	}

	static void AssertCentred (string name, int index)
	{
		Assert.Equal (name, Find<Text> ("NameOfCharacters").text);
		// Only the centred character's Button is enabled, which is why clicks on the others do
		// nothing.
		Assert.Equal (new[] { name }, Host.CharacterNames.Where (character => Find<Button> (character).enabled));
		Assert.Equal (X ("Dot" + index), X ("BigDot"));
		Assert.Equal (1.3f, GameObject.Find (name).transform.localScale.x);
		Assert.True (Find<Animator> (name).GetBool ("toPlayTheAnimation"));
	}

	[Fact]
	public void EdgesMoveCharactersToTheOtherEnd ()
	{
		Open ("SelectCharacter");
		Press ("NextButton");
		// Next takes Crab from -800 to -1075, where it meets the left edge box, so it is carried
		// one row length, 7 × 275 = 1925, to 850.
		Assert.Equal (-1075 + 1925, X ("Crab"));
		Press ("PreviousButton");
		Press ("PreviousButton");
		// Tortoise goes 850 → 575 → 850 → 1125, meets the right edge box, and comes back by 1925
		// to -800.
		Assert.Equal (1125 - 1925, X ("Tortoise"));
	}

	[Fact]
	public void NextAndPreviousMoveEveryCharacterAndPauseTheSnap ()
	{
		Open ("SelectCharacter");
		Host.Click ("NextButton");
		Assert.Equal ("PlayOneShot NextAndPreviousButton", PlayerLoop.Log.Single ());
		// The click sets the snap's dragging flag, as a drag would.
		Assert.True (Find<HorizontalScrollSnap> ("Panel").dragging);
		Assert.Equal (Row.Select (x => x - 275), Host.CharacterNames.Select (X));
		Host.Click ("PreviousButton");
		Assert.Equal (Row, Host.CharacterNames.Select (X));
	}

	[Fact]
	public void PickingTheCentredCharacterStoresItAndLoadsTheGrid ()
	{
		Open ("SelectCharacter");
		Host.Click ("Crab");
		Assert.Equal ("PlayOneShot CharacterSelection", PlayerLoop.Log [0]);
		Assert.Equal (1, PlayerPrefs.GetInt ("Characters"));
		Assert.True (Find<Animator> ("Header").GetBool ("HeaderUp"));
		// The grid level should load after more than 0.85 s and by 0.95 s.
		Host.Run (0.85f);
		Assert.Equal ("SelectCharacter", Application.loadedLevelName);
		Host.Run (0.1f);
		Assert.Equal ("SelectTheGrid", Application.loadedLevelName);
	}

	[Fact]
	public void EachCreatureHasItsNumberAndOtherNamesLeaveTheChoice ()
	{
		Open ("SelectCharacter");
		for (int i = 0; i < Host.CharacterNames.Length; i++) {
			Find<CharacterSelection> (Host.CharacterNames [i]).CharacterSelecton ();
			Assert.Equal (i + 1, PlayerPrefs.GetInt ("Characters"));
		}
		// A name outside the list stores nothing, so 7, left by the last pick, stays.
		GameObject.Find ("Crab").name = "Starfish";
		Find<CharacterSelection> ("Starfish").CharacterSelecton ();
		Assert.Equal (7, PlayerPrefs.GetInt ("Characters"));
	}

	[Fact]
	public void ClickOnACharacterNotCentredDoesNothing ()
	{
		Open ("SelectCharacter");
		Host.Click ("Fish");
		Assert.Empty (PlayerLoop.Log);
		Assert.Equal (0, PlayerPrefs.GetInt ("Characters"));
	}

	[Fact]
	public void BackFromTheCharactersLoadsTheMenuAndDropsTheBanner ()
	{
		Open ();
		Host.Click ("PlayButton");
		PlayerLoop.Frame (Host.Step);
		PlayerLoop.Log.Clear ();
		Host.Click ("BackButton");
		Assert.Equal (new[] { "PlayOneShot ButtonClick", "LoadLevel PlayScene", "ToHideBanner", "Banner hidden", "Banner destroyed" }, PlayerLoop.Log);
		PlayerLoop.Frame (Host.Step);
		Assert.Equal ("PlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void GridSceneAnimatesInAndShowsContinue ()
	{
		Open ("SelectTheGrid");
		Animator slider = Find<Animator> ("Slider");
		Assert.False (slider.enabled);
		Host.Run (0.15f);
		Assert.True (slider.enabled && slider.GetBool ("GridSlider"));
		Assert.False (GameObject.Find ("ContinueButton"));
		Host.Run (1.1f);
		Assert.True (GameObject.Find ("ContinueButton"));
	}

	[Fact]
	public void SliderStoresAndShowsTheGridSize ()
	{
		Open ("SelectTheGrid");
		// Reset cleared PlayerPrefs, and GetInt gives 0 for an absent key. The size shown is value
		// + 3: 0 gives "3 x 3", 4 gives "7 x 7".
		Assert.Equal (0, PlayerPrefs.GetInt ("SliderValue"));
		Assert.Equal ("3 x 3", Find<Text> ("GridNumber").text);
		Assert.Equal (Host.GridNames, ActiveGrids ());
		// All five grids are active as built; by 0.55 s only the chosen one is left.
		Host.Run (0.55f);
		Assert.Equal (new[] { "Grid3x3" }, ActiveGrids ());
		Host.MoveSlider (4);
		Assert.Equal ("PlayOneShot GridSlide", PlayerLoop.Log [0]);
		Assert.Equal (4, PlayerPrefs.GetInt ("SliderValue"));
		Assert.Equal ("7 x 7", Find<Text> ("GridNumber").text);
		Assert.Equal (new[] { "Grid7x7" }, ActiveGrids ());
	}

	[Fact]
	public void BackFromTheGridLoadsTheCharactersAndDropsTheFader ()
	{
		Open ("SelectTheGrid");
		// 1.25 s lets the entry animations finish and Continue appear before Back.
		Host.Run (1.25f);
		Host.Click ("BackButton");
		Assert.Equal ("PlayOneShot ButtonClick", PlayerLoop.Log.Single ());
		Assert.False (Find<Image> ("ContinueButton").enabled);
		Assert.True (Find<Animator> ("Slider").GetBool ("GridSliderExit"));
		// The header goes up between 0.25 s and 0.35 s after Back; the characters load within 1.35
		// s, without the Fader.
		Host.Run (0.25f);
		Assert.False (Find<Animator> ("Header").GetBool ("HeaderUp"));
		Host.Run (0.1f);
		Assert.True (Find<Animator> ("Header").GetBool ("HeaderUp"));
		Host.Run (1);
		Assert.Equal ("SelectCharacter", Application.loadedLevelName);
		Assert.False (GameObject.Find ("Fader"));
	}

	[Fact]
	public void ContinueFadesIntoGamePlayOnceAndBackOut ()
	{
		Open ("SelectTheGrid");
		Host.Run (1.25f);
		Host.Click ("ContinueButton");
		Assert.Equal ("PlayOneShot SpecialClick", PlayerLoop.Log [0]);
		Assert.False (Find<Image> ("ContinueButton").enabled);
		Assert.True (Find<Animator> ("Slider").GetBool ("GridSliderExit"));
		Host.Run (0.35f);
		Assert.True (Find<Animator> ("Header").GetBool ("HeaderUp"));
		Image fader = Find<Image> ("Fader");
		Host.Run (1);
		// A second after the header goes up, the fader is shown and part way through its fade.
		Assert.True (fader.enabled);
		Assert.InRange (fader.color.a, 0.01f, 0.95f);
		Host.Run (1);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		// The Fader outlives the load into GamePlay, then is destroyed within 0.5 s.
		Assert.True (fader);
		Host.Run (0.5f);
		Assert.False (fader);
		Assert.Single (PlayerLoop.Log, line => line == "LoadLevel GamePlay");
	}

	[Fact]
	public void BannerShowsOnLoadAndIsKeptByTheFirstAdOnly ()
	{
		Open ();
		GoogleMobileAdsDemoScript ad = Find<GoogleMobileAdsDemoScript> ("Ad");
		ad.ToHideBanner ();
		Assert.Equal (new[] { "ToHideBanner" }, PlayerLoop.Log);
		ad.ToGetBanner ();
		Assert.Contains ("Banner shown", PlayerLoop.Log);
		Assert.Contains ("HandleAdLoaded event received.", PlayerLoop.Log);
		Assert.DoesNotContain ("HandleAdOpened event received", PlayerLoop.Log);
		GoogleMobileAdsDemoScript copy = new GameObject ("Ad").AddComponent<GoogleMobileAdsDemoScript> ();
		PlayerLoop.Frame (Host.Step);
		// The extra Ad destroys itself in the next frame's Awake, and the first survives the level
		// load.
		Assert.False (copy);
		Application.LoadLevel ("SelectCharacter");
		PlayerLoop.Frame (Host.Step);
		Assert.Same (ad, Find<GoogleMobileAdsDemoScript> ("Ad"));
		PlayerLoop.Log.Clear ();
		ad.ToHideBanner ();
		Assert.Equal (new[] { "ToHideBanner", "Banner hidden", "Banner destroyed" }, PlayerLoop.Log);
	}

	[Fact]
	public void InterstitialShowsOnceLoadedAndAFailedLoadRequestsAgain ()
	{
		Open ();
		GoogleMobileAdsDemoScript ad = Find<GoogleMobileAdsDemoScript> ("Ad");
		ad.RequestInterstitial ();
		// The stub loads at once, so request, load, show and both handlers all log within the one
		// call.
		Assert.Equal (new[] { "RequestInterstitial", "InterstitialAd loaded: YOUR_INTERSTITIAL_AD_UNIT_ID", "ShowInertial", "ShowInertial inside", "Interstitial shown", "HandleInterstitialOpened event received", "HandleInterstitialLoaded event received." }, PlayerLoop.Log);
		PlayerLoop.Log.Clear ();
		ad.HandleInterstitialFailedToLoad (null, new AdFailedToLoadEventArgs { Message = "No fill" });
		Assert.Equal ("RequestInterstitial", PlayerLoop.Log [0]);
		Assert.Contains ("Interstitial shown", PlayerLoop.Log);
		PlayerLoop.Log.Clear ();
		// With every load failing, the test expects four requests: the first and three from
		// failure handling. failure is static, so it is cleared at once.
		AdView.failure = "No network";
		ad.RequestInterstitial ();
		AdView.failure = null;
		Assert.Equal (4, PlayerLoop.Log.Count (line => line == "RequestInterstitial"));
	}
}
