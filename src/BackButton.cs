/*
 * Plays a click sound, hides the continue button image and animates the grid slider and then the
 * header out. It then loads the SelectCharacter scene and removes the object named Fader.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour
{


	public Animator GridSlider;
	public Animator Header;
	public Image ContinueButton;

	public void BackButtonPressed ()
	{

		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.ButtonClick);
	
		ContinueButton.GetComponent<Image> ().enabled = false;
		GridSlider.SetBool ("GridSliderExit", true);
		Invoke ("HeaderLeaving", 0.3f);
		// The header starts leaving 0.3 s after the slider begins exiting, and the scene loads 1.3
		// s after the press, so both exit animations can play first.
		Invoke ("SceneChange", 1.3f);
	}
	void HeaderLeaving ()
	{
		Header.SetBool ("HeaderUp", true);
	}
	
	void SceneChange ()
	{
		Application.LoadLevel ("SelectCharacter");
		Destroy (GameObject.Find ("Fader"));
	}
}
