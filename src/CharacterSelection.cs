/*
 * Stores the character the player tapped, going by the clicked object's own name, as a number from
 * 1 to 7 under the Characters preference key. It then raises the header and loads SelectTheGrid
 * 0.9 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CharacterSelection : MonoBehaviour
{
	
	public Animator Header;
	public static int getImageName;
	private string item;

	public void CharacterSelecton ()
	{
		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.CharacterSelection);
		
		print ("image name =" + gameObject.name);
		item = gameObject.name;
		print ("item =" + item);
		
		// Names are matched exactly and case-sensitively; any other name writes nothing, so the
		// previously stored choice remains.
		switch (item) {
		case("Crab"):
			PlayerPrefs.SetInt ("Characters", 1);
			break;
		case("Fish"):
			PlayerPrefs.SetInt ("Characters", 2);
			
			break;
		case("SeaHorse"):
			PlayerPrefs.SetInt ("Characters", 3);
			
			break;
		case("Dolphin"):
			PlayerPrefs.SetInt ("Characters", 4);
			
			break;
		case("Octopus"):
			PlayerPrefs.SetInt ("Characters", 5);
			
			break;
		case("Snail"):
			PlayerPrefs.SetInt ("Characters", 6);
			
			break;
		case("Tortoise"):
			PlayerPrefs.SetInt ("Characters", 7);
			break;
		default:
			break;
		}
		Header.SetBool ("HeaderUp", true);
		// The 0.9 s delay lets the header animation run before the scene switch.
		Invoke ("SceneChange", 0.9f);
	}
	
	void SceneChange ()
	{
		Application.LoadLevel ("SelectTheGrid");
	}
}
