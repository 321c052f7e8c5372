// The start: one run through every job of the game, in the order a player meets them. Lines that
// begin with "==" or "->" are the example's; the others are what the game and the stand-ins log.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main ()
	{
		Host.Register ();
		// LoadLevel only records the request; the frame after it builds PlayScene and wakes its
		// scripts.
		Application.LoadLevel ("PlayScene");
		PlayerLoop.Frame (Host.Step);

		Say ("Menu: the cloud and the wave move");
		for (int i = 0; i < 2; i++) {
			Host.Run (0.4f);
			Show ("cloud at", GameObject.Find ("Cloud").transform.localPosition);
			Show ("wave offset x", GameObject.Find ("Wave").GetComponent<Renderer> ().material.mainTextureOffset.x);
		}

		Say ("More Games blinks");
		MoreGamesButton moreGames = GameObject.Find ("MoreGamesButton").GetComponent<MoreGamesButton> ();
		// The blink clip's events are called by hand in blink order, since the Animator here plays
		// nothing.
		foreach (Action animationEvent in new Action[] { moreGames.EnablePartialEyes, moreGames.EnableClosedEyes, moreGames.DisableClosedlEyes, moreGames.DisablePartialEyes }) {
			animationEvent ();
			Show (animationEvent.Method.Name, "PartiallyClosed " + moreGames.transform.FindChild ("PartiallyClosed").gameObject.activeInHierarchy + ", FullyClosed " + moreGames.transform.FindChild ("FullyClosed").gameObject.activeInHierarchy);
		}

		Say ("More Games");
		Host.Click ("MoreGamesButton");

		Say ("Play");
		Open ("PlayButton");
		ShowCentre ();

		Say ("Next, Previous, Previous");
		// Each click moves the row at once; the six frames after it let the centring follow.
		foreach (string button in new[] { "NextButton", "PreviousButton", "PreviousButton" }) {
			Host.Click (button);
			Host.Run (0.1f);
			ShowCentre ();
			Show ("Crab at", GameObject.Find ("Crab").transform.localPosition);
		}

		Say ("Drag left at 600 for 0.5 s, then let go");
		// The drag leaves Fish nearest the centre; Next is expected not interactable until the
		// snap has finished in the second after.
		Host.Drag (-600, 0.5f);
		Show ("Next interactable", GameObject.Find ("NextButton").GetComponent<Button> ().interactable);
		Host.Run (1);
		ShowCentre ();
		Show ("Next interactable", GameObject.Find ("NextButton").GetComponent<Button> ().interactable);

		Say ("Click Fish, which is not centred");
		// Fish's Button is disabled while it is off centre, so the click is ignored and Characters
		// stays 0.
		Host.Click ("Fish");
		Show ("Characters", PlayerPrefs.GetInt ("Characters"));

		Say ("Back to the menu");
		Open ("BackButton");

		Say ("Play, then pick the centred character");
		Open ("PlayButton");
		PickCharacter ("Crab");

		Say ("Grid slider: 0 at start, then 2");
		ShowGrid ();
		Host.MoveSlider (2);
		ShowGrid ();

		Say ("Back to the characters");
		Host.Click ("BackButton");
		// 1.35 s covers the exit animations and the load; the Fader is not kept into
		// SelectCharacter.
		Host.Run (1.35f);
		Show ("level", Application.loadedLevelName + ", Fader " + (GameObject.Find ("Fader") ? "kept" : "gone"));

		Say ("Next three times, then pick the centred character");
		// Three steps from Crab centre Dolphin, the fourth name.
		for (int i = 0; i < 3; i++) {
			Host.Click ("NextButton");
			Host.Run (0.1f);
		}
		ShowCentre ();
		PickCharacter ("Dolphin");

		Say ("Continue");
		Host.Click ("ContinueButton");
		// The fade is under way by now. The loop runs until the Fader's object is destroyed, which
		// the bool conversion reports. By then GamePlay has loaded, with no builder registered, so
		// only kept objects remain.
		Host.Run (1.3f);
		Image fader = GameObject.Find ("Fader").GetComponent<Image> ();
		while (fader) {
			Host.Run (0.25f);
			Show ("level " + Application.loadedLevelName + ", fader alpha", fader ? fader.color.a.ToString ("F2") : "gone");
		}

		Say ("Interstitial in GamePlay");
		GameObject.Find ("Ad").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();

		Say ("The game is opened again at the menu, and the back key is pressed");
		// The reload makes GameController and Ad copies that destroy themselves; Escape is down
		// for the next frame only.
		Application.LoadLevel ("PlayScene");
		PlayerLoop.Frame (Host.Step);
		PlayerLoop.PressKey (KeyCode.Escape);
		PlayerLoop.Frame (Host.Step);
	}

	static void Say (string step)
	{
		Console.WriteLine ();
		Console.WriteLine ("== " + step);
	}

	static void Show (string what, object value)
	{
		Console.WriteLine ("-> " + what + ": " + value);
	}

	/// <summary>
	/// One frame after the click, so the requested level has loaded before it is shown.
	/// </summary>
	static void Open (string button)
	{
		Host.Click (button);
		PlayerLoop.Frame (Host.Step);
		Show ("level", Application.loadedLevelName);
	}

	static void ShowCentre ()
	{
		// The text names the centred character, whose object is then found by that name.
		string name = GameObject.Find ("NameOfCharacters").GetComponent<Text> ().text;
		Show ("centred", name + ", scale " + GameObject.Find (name).transform.localScale.x + ", at " + GameObject.Find (name).transform.localPosition + ", big dot at " + GameObject.Find ("BigDot").transform.localPosition);
	}

	static void PickCharacter (string name)
	{
		Host.Click (name);
		Show ("Characters", PlayerPrefs.GetInt ("Characters"));
		// 1 s covers the load the tests expect between 0.85 and 0.95 s; 1.3 s more covers the grid
		// scene's slider animator and Continue button.
		Host.Run (1);
		Show ("level", Application.loadedLevelName);
		Host.Run (1.3f);
		Show ("grid slider animator", GameObject.Find ("Slider").GetComponent<Animator> ().enabled + ", Continue shown " + (bool)GameObject.Find ("ContinueButton"));
	}

	static void ShowGrid ()
	{
		Show ("SliderValue", PlayerPrefs.GetInt ("SliderValue") + ", shows " + GameObject.Find ("GridNumber").GetComponent<Text> ().text + ", active " + string.Join (" ", Host.GridNames.Where (grid => GameObject.Find (grid))));
	}
}
