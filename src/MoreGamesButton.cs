/*
 * Plays a click and opens the developer page in the app store, the Android store on Android and
 * the iOS store on any other platform. The remaining methods switch the PartiallyClosed and
 * FullyClosed child objects on and off.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {

	public void MoreGames()
	{

		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.ButtonClick);
		
		// Every platform except Android, the editor included, opens the second page.
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL (
				"https://play.google.com/store/apps/developer?id=Example+Developer");
		} else {
			Application.OpenURL ("https://itunes.apple.com/us/developer/example-developer/id000000000");
		}

	}

	public void EnablePartialEyes()
	{
		// FindChild looks only at direct children, by exact name.
		gameObject.transform.FindChild ("PartiallyClosed").gameObject.SetActive (true);
	}
	public void EnableClosedEyes()
	{
		gameObject.transform.FindChild ("FullyClosed").gameObject.SetActive (true);
	}
	public void DisableClosedlEyes()
	{
		gameObject.transform.FindChild ("FullyClosed").gameObject.SetActive (false);
	}
	public void DisablePartialEyes()
	{
		gameObject.transform.FindChild ("PartiallyClosed").gameObject.SetActive (false);
	}

	public void UnusedFunction(){}
}
