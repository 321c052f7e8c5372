using UnityEngine;
using Scrolling;

public class NextButtonScript : MonoBehaviour
{
	
	public GameObject[] Characters;
	public Transform ScreensContainer;
	public GameObject BigDot;
	public GameObject[] dots;
	private HorizontalScrollSnap ReferenceForPositionOfCharacters;
	private int variable;
	private PreviousButtonScript ReferenceForTheVariable;
	
	void Start ()
	{
		ReferenceForPositionOfCharacters = GameObject.Find ("Panel").GetComponent<HorizontalScrollSnap> ();
		ReferenceForTheVariable = GameObject.Find ("PreviousButton").GetComponent<PreviousButtonScript> ();
		variable = 1;
	}
	
	/// <summary>
	/// Moves every character 275 left; the snap in Update then centres whichever one enters the
	/// middle.
	/// </summary>
	public void NextButton (Collider2D CharacterAtTheCentre)
	{
		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.NextAndPreviousButton);
		
		// Setting dragging to true stops the snap in Update; nothing here clears it again,
		// so it stays set until a drag ends.
		ReferenceForPositionOfCharacters.dragging = true;
		
		foreach (GameObject GO in Characters) {
			
			GO.transform.localPosition = new Vector3 (GO.transform.localPosition.x - 275, GO.transform.localPosition.y, GO.transform.localPosition.z);
		}
	}
}
