/*
 * Fades a full-screen image to black, loads GamePlay, then fades the image back out in the new
 * scene and destroys itself. It survives the scene load through DontDestroyOnLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaderScript : MonoBehaviour {

	public static FaderScript Instance;
	public Image Fader;
	public bool fader;
	public bool fadeOut;

	void Awake(){
		DontDestroyOnLoad (gameObject);
	}
	
	void Start () {
		fader = false;
		fadeOut = false;
	}
	
	void Update () {
		if (fader == true) 
		{
			// Each frame closes a deltaTime*5 share of the gap to 1, about 8% at 60 fps, so alpha
			// only nears 1 and never reaches it exactly.
			Fader.color = new Color (0, 0, 0, Mathf.Lerp (Fader.color.a, 1, Time.deltaTime * 5));
			if (Fader.color.a > 0.95) 
			{
				// Only the inner threshold decides: the load starts once alpha passes 0.99, and
				// fadeOut takes over from there.
				if(Fader.color.a > 0.99)
				{
					Application.LoadLevel ("GamePlay");
					fadeOut = true;
					fader = false;
				}
			}
		}
		if (fadeOut == true) 
		{
			// Fading out is faster, about 12% of the remaining alpha per frame at 60 fps.
			Fader.color = new Color (0, 0, 0, Mathf.Lerp (Fader.color.a, 0, Time.deltaTime * 7));
			if (Fader.color.a < 0.05) 
			{
				fadeOut = false;
				Destroy(gameObject);
			}
		}
	}


	public void ContinueButton(){
		Debug.Log("ContinueButton");
		
		Fader.enabled = true;
		fader = true;
	}
}
