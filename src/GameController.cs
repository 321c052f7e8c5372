using UnityEngine;

/// <summary>
/// Plays the sound effects of the menus. Kept alive across scene loads as a single shared instance,
/// as the "Ad" object is; scripts reach it through GameController.instance.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController instance;
	public AudioSource SourceForSfx;
	// One clip per sound, in the order of sfxSoundsOfScene.
	public AudioClip[] SfxClips;

	public enum sfxSoundsOfScene
	{
		ButtonClick,
		CharacterSelection,
		SpecialClick,
		NextAndPreviousButton,
		Swipe,
		GridSlide
	}

	void Awake ()
	{
		// A second copy arriving with a newly loaded scene destroys itself.
		if (instance)
		{
			Destroy (gameObject);
		}
		else
		{
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}

	public void SourceForSfxSounds (sfxSoundsOfScene sound)
	{
		SourceForSfx.PlayOneShot (SfxClips [(int)sound]);
	}
}
