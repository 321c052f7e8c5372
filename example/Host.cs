// The host's part that Unity and the game's scenes play: each builder makes a scene's objects, named
// as the scripts look them up and joined as the scene would join them, with blank placeholders for
// art and sound; the rest delivers the player's clicks and drags as Unity's event system would.
using System;
using Scrolling;
using SliderOfCharacter;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Frame length for every run: one sixtieth of a second, so Run (0.4f) is 24 frames and Run
	/// (0.1f) is 6.
	/// </summary>
	public const float Step = 1 / 60f;
	/// <summary>
	/// GameTests expects the row laid out in this order, and the i-th name to store i + 1 under
	/// "Characters".
	/// </summary>
	public static readonly string[] CharacterNames = { "Crab", "Fish", "SeaHorse", "Dolphin", "Octopus", "Snail", "Tortoise" };
	/// <summary>
	/// Indexed by slider value 0 to 4; the tests expect value 4 to leave only Grid7x7 showing.
	/// </summary>
	public static readonly string[] GridNames = { "Grid3x3", "Grid4x4", "Grid5x5", "Grid6x6", "Grid7x7" };

	/// <summary>
	/// PlayerLoop.Frame runs a builder when a requested level loads, after every object not kept is
	/// destroyed; registering again only replaces the entry.
	/// </summary>
	public static void Register ()
	{
		PlayerLoop.Register ("PlayScene", PlayScene);
		PlayerLoop.Register ("SelectCharacter", SelectCharacter);
		PlayerLoop.Register ("SelectTheGrid", SelectTheGrid);
	}

	public static void Run (float seconds)
	{
		for (int frame = 0; frame < Math.Round (seconds / Step); frame++)
			PlayerLoop.Frame (Step);
	}

	public static void Click (string name)
	{
		// GameObject.Find skips inactive objects, so clicking a hidden name throws; a Button that
		// is disabled or not interactable ignores the click.
		GameObject.Find (name).GetComponent<Button> ().OnPointerClick ();
	}

	// A drag at a steady velocity: the scroll view carries the characters along, and lets go at rest.
	public static void Drag (float velocity, float seconds)
	{
		HorizontalScrollSnap snap = GameObject.Find ("Panel").GetComponent<HorizontalScrollSnap> ();
		ScrollRect scroll = snap.GetComponent<ScrollRect> ();
		// OnBeginDrag comes before any movement, since the tests show the snap leaves the row
		// alone until OnEndDrag.
		snap.OnBeginDrag ();
		scroll.velocity = new Vector2 (velocity, 0);
		// ScrollRect in the engine stub moves nothing, so each frame shifts every character by
		// velocity × Step: at -600 that is -10 a frame, -300 over 0.5 s.
		for (int frame = 0; frame < Math.Round (seconds / Step); frame++) {
			foreach (GameObject character in snap.Characters)
				character.transform.Translate (Vector3.right * velocity * Step);
			PlayerLoop.Frame (Step);
		}
		snap.OnEndDrag ();
		// Zeroed after OnEndDrag, so the following frames see the scroll at rest and the snap can
		// begin.
		scroll.velocity = new Vector2 ();
	}

	public static void MoveSlider (int value)
	{
		GameObject.Find ("Slider").GetComponent<Slider> ().value = value;
		// The Slider stub raises no change event, so the handler is called by hand, after the
		// value is set so that it reads the new one.
		GameObject.Find ("Slider").GetComponent<GridSlider> ().OnvalueChange ();
	}

	/// <summary>
	/// Every object stands at y 0. A width gives it a width × 250 box, and PlayerLoop counts two
	/// boxes as touching when their centres are closer than half their summed widths. So the
	/// 50-wide centre meets a 250-wide character only within 150.
	/// </summary>
	static GameObject Place (string name, float x, float width = 0)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.localPosition = new Vector3 (x, 0);
		if (width > 0)
			gameObject.AddComponent<Collider2D> ().size = new Vector2 (width, 250);
		return gameObject;
	}

	/// <summary>
	/// An object's first component is its RectTransform, so GetComponent&lt;RectTransform&gt; on
	/// any made object returns its transform.
	/// </summary>
	static T Make<T> (string name, float x = 0, float width = 0) where T : Component, new ()
	{
		return Place (name, x, width).AddComponent<T> ();
	}

	static void AddButton (Component script, Action onClick)
	{
		script.gameObject.AddComponent<Button> ().onClick.AddListener (onClick);
	}

	static void PlayScene ()
	{
		// PlayScene is rebuilt on every load, so after the first these are copies;
		// GameController's Awake destroys such a copy, and the tests expect the same of the Ad.
		Make<GoogleMobileAdsDemoScript> ("Ad");
		GameController controller = Make<GameController> ("GameController");
		controller.SourceForSfx = controller.gameObject.AddComponent<AudioSource> ();
		// One clip per enum name, named after it and in enum order, so SfxClips [(int)sound] logs
		// the sound's own name.
		controller.SfxClips = Array.ConvertAll (Enum.GetNames (typeof (GameController.sfxSoundsOfScene)), sound => new AudioClip { name = sound });
		PlayToSelectCharacterScene play = Make<PlayToSelectCharacterScene> ("PlayButton");
		AddButton (play, play.SelectCharacterScene);
		MoreGamesButton moreGames = Make<MoreGamesButton> ("MoreGamesButton");
		AddButton (moreGames, moreGames.MoreGames);
		foreach (string eyes in new[] { "PartiallyClosed", "FullyClosed" }) {
			GameObject child = new GameObject (eyes);
			child.transform.parent = moreGames.transform;
			child.SetActive (false);
		}
		Make<CloudMovement> ("Cloud", 820);
		Make<QuadWaveMovement> ("Wave").gameObject.AddComponent<Renderer> ();
	}

	// One character box at a time fits in the centre box, and an edge box reaches a character only
	// once it has gone past the row's end.
	static void SelectCharacter ()
	{
		Animator header = Make<Animator> ("Header");
		GameObject[] characters = Array.ConvertAll (CharacterNames, name => {
			// Every character starts at x 0; the tests expect the row laid out from -800 in steps
			// of 275 after the first frame.
			CharacterSelection character = Make<CharacterSelection> (name, 0, 250);
			character.Header = header;
			character.gameObject.AddComponent<Animator> ();
			AddButton (character, character.CharacterSelecton);
			return character.gameObject;
		});
		GameObject[] dots = new GameObject[characters.Length];
		for (int i = 0; i < dots.Length; i++)
			dots [i] = Place ("Dot" + i, 30 * i - 90);
		GameObject bigDot = Place ("BigDot", -90);

		// The centre box stands where the first character is laid out, so Crab touches it from the
		// first frame.
		CollisionDetection centre = Make<CollisionDetection> ("Centre", -800, 50);
		centre.Characters = characters;
		centre.dots = dots;
		centre.BigDot = bigDot;
		centre.NameOfCharacters = Make<Text> ("NameOfCharacters");
		Collider2D atCentre = centre.GetComponent<Collider2D> ();
		Make<LeftCollision> ("LeftCollision", 0, 200).Characters = characters;
		Make<RightCollision> ("RightCollision", 0, 200).Characters = characters;

		Transform canvas = new GameObject ("CanvasNextButton").transform;
		NextButtonScript next = Make<NextButtonScript> ("NextButton");
		PreviousButtonScript previous = Make<PreviousButtonScript> ("PreviousButton");
		AddButton (next, () => next.NextButton (atCentre));
		AddButton (previous, () => previous.PreviousButton (atCentre));
		next.transform.parent = previous.transform.parent = canvas;
		next.Characters = previous.Characters = characters;
		next.dots = previous.dots = dots;
		next.BigDot = previous.BigDot = bigDot;

		// ScrollRect goes on first, so HorizontalScrollSnap and Host.Drag find it on the same
		// object.
		HorizontalScrollSnap snap = Make<ScrollRect> ("Panel").gameObject.AddComponent<HorizontalScrollSnap> ();
		snap.Characters = characters;
		snap.BigDot = bigDot;
		snap.distanceBetweenCharacters = 275;
		snap.center = centre.GetComponent<RectTransform> ();
		snap.panel = snap.GetComponent<RectTransform> ();
		snap.LeftCollider = GameObject.Find ("LeftCollision").GetComponent<RectTransform> ();
		snap.RightCollider = GameObject.Find ("RightCollision").GetComponent<RectTransform> ();
		snap.NextButton = next.gameObject;
		snap.PreviousButton = previous.gameObject;

		BackButtonInSelectCharacter back = Make<BackButtonInSelectCharacter> ("BackButton");
		AddButton (back, back.OnClick);
	}

	static void SelectTheGrid ()
	{
		Animator header = Make<Animator> ("Header");
		Slider slider = Make<Slider> ("Slider");
		Animator sliderAnimator = slider.gameObject.AddComponent<Animator> ();
		// Starts disabled; the tests expect it enabled with GridSlider set within 0.15 s.
		sliderAnimator.enabled = false;
		GridSlider grids = slider.gameObject.AddComponent<GridSlider> ();
		grids.Grids = Array.ConvertAll (GridNames, name => new GameObject (name));
		grids.GridNumber = Make<Text> ("GridNumber");

		FaderScript fader = Make<FaderScript> ("Fader");
		fader.Fader = fader.gameObject.AddComponent<Image> ();
		fader.Fader.color = new Color (0, 0, 0, 0);
		fader.Fader.enabled = false;

		ContinueButton continueButton = Make<Image> ("ContinueButton").gameObject.AddComponent<ContinueButton> ();
		AddButton (continueButton, continueButton.ContinueButtonPressed);
		continueButton.GridSlider = sliderAnimator;
		continueButton.Header = header;
		continueButton.fader = fader.gameObject;
		// Hidden at start; the tests expect it shown by 1.25 s.
		continueButton.gameObject.SetActive (false);

		HeaderAndGridSliderAnimations animations = Make<HeaderAndGridSliderAnimations> ("Animations");
		animations.GridSlider = sliderAnimator;
		animations.ContinueButton = continueButton.gameObject;

		BackButton back = Make<BackButton> ("BackButton");
		AddButton (back, back.BackButtonPressed);
		back.GridSlider = sliderAnimator;
		back.Header = header;
		back.ContinueButton = continueButton.GetComponent<Image> ();
	}
}
