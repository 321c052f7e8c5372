/*
 * Moves the carousel one slot. It plays the button sound, sets the scroll snap's dragging flag so
 * its Update stops snapping, and shifts every character 275 units right. LeftCollision and
 * RightCollision then wrap any character that runs into a side collider.
 */
using UnityEngine;
using Scrolling;

public class PreviousButtonScript : MonoBehaviour {

	public GameObject[] Characters;
	public GameObject BigDot;
	public GameObject[] dots;

	private int variable;
	private HorizontalScrollSnap ReferenceForPositionOfCharacters; 
	private NextButtonScript ReferenceForTheVariable;
	
	
	void Start()
	{
		ReferenceForPositionOfCharacters = GameObject.Find ("Panel").GetComponent<HorizontalScrollSnap> ();
		ReferenceForTheVariable = GameObject.Find ("NextButton").GetComponent<NextButtonScript> ();
		variable = 6;
	}
	public void PreviousButton(Collider2D CharacterAtTheCentre)
	{

		GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.NextAndPreviousButton);
		
		// Nothing here clears the flag; it stays set until OnEndDrag of a later swipe.
		ReferenceForPositionOfCharacters.dragging = true;
		
		foreach (GameObject GO in Characters) {
			// 275 units is one slot, and seven steps add up to the 1925 used for wrapping.
			GO.transform.localPosition = new Vector3 (GO.transform.localPosition.x + 275, GO.transform.localPosition.y, GO.transform.localPosition.z);
		}
	}

}
