/*
 * Plays a click sound, loads PlayScene and hides the banner on the object named Ad, which is found
 * by name lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButtonInSelectCharacter : MonoBehaviour {
	public void OnClick()
	{
		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.ButtonClick);
		
		Application.LoadLevel ("PlayScene");
		GameObject.Find ("Ad").GetComponent<GoogleMobileAdsDemoScript> ().ToHideBanner ();
	}
}
