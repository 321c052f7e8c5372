/*
 * Plays the special click, loads SelectCharacter and asks the object named Ad to request a banner,
 * which BackButtonInSelectCharacter hides again.
 */
using UnityEngine;

public class PlayToSelectCharacterScene : MonoBehaviour {
	
	public void SelectCharacterScene()
	{

		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.SpecialClick);
		
		Application.LoadLevel ("SelectCharacter");
		GameObject.Find ("Ad").GetComponent<GoogleMobileAdsDemoScript> ().ToGetBanner ();
	}
}
