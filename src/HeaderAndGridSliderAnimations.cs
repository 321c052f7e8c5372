/*
 * Enables the grid slider animator and starts its slide-in 0.1 s after the scene starts, then
 * activates the continue button at 1.2 s, once the slide has played.
 */
using UnityEngine;

public class HeaderAndGridSliderAnimations : MonoBehaviour {
	public Animator GridSlider;
	public GameObject ContinueButton;
	
	void Start () {
		Invoke ("GridSliderAnimation", 0.1f);
		Invoke ("EnablingContinueButton", 1.2f);
	}

	public void GridSliderAnimation()
	{
		GridSlider.enabled = true;
		GridSlider.SetBool ("GridSlider", true);
	}
	public void EnablingContinueButton()
	{
		ContinueButton.SetActive (true);
	}
}
