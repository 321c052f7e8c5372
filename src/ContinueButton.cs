/*
 * Starts the move to gameplay: plays a sound, hides this button's image and slides the grid and
 * header out. After 1.3 s it tells FaderScript to fade to black, and FaderScript then loads
 * GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueButton : MonoBehaviour {
	
	public Animator GridSlider;
	public Animator Header;
	public GameObject fader;
	private FaderScript RefForFaderScript;
	
	void Start()
	{
		// Cached here so SceneChange can reach the fader; the fader field must be set before Start
		// runs.
		RefForFaderScript = fader.GetComponent<FaderScript> ();
	}
	
	public void ContinueButtonPressed(){

		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.SpecialClick);
		
		gameObject.GetComponent<Image> ().enabled = false;
		GridSlider.SetBool ("GridSliderExit",true);
		Invoke ("HeaderLeaving", 0.3f);
		Invoke ("SceneChange", 1.3f);
	}
	void HeaderLeaving(){
		Header.SetBool("HeaderUp",true);
	}
	
	void SceneChange(){
		RefForFaderScript.ContinueButton ();
	}
}
