/*
 * Marks whichever character touches this collider as the selected one. The touched character's
 * button is enabled, every other character's button is disabled, and the big dot moves to the dot
 * with the same index. The name is then shown in the label and passed to the scroll snap so it can
 * enlarge and centre that character. When a character leaves, the scroll snap resets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionDetection : MonoBehaviour
{

	public GameObject[] Characters;
	public GameObject[] dots;
	public GameObject BigDot;
	public Text NameOfCharacters;
	private Scrolling.HorizontalScrollSnap ReferenceForPositionOfCharacters;
	
	void Start ()
	{
		ReferenceForPositionOfCharacters = GameObject.Find ("Panel").GetComponent<Scrolling.HorizontalScrollSnap> ();
		NameOfCharacters.text = "Crab";

	}
	void OnCollisionEnter2D (Collision2D collisionInfo)
	{
		int i = 0;
		string name;
		
		name = collisionInfo.gameObject.name;
		Debug.Log (name);
		
		// Characters and dots are paired by index, and the counter wraps to 0 after 6, so only
		// dots 0 to 6 are ever used.
		foreach (GameObject GO in Characters) {
			
			if (name == GO.name) {
				BigDot.transform.localPosition = dots [i].transform.localPosition;
				GO.GetComponent<Button> ().enabled = true;
			}
			else
				GO.GetComponent<Button> ().enabled = false;
			
			i = i + 1;
			if (i > 6) {
				i = 0;
			}
		}
		NameOfCharacters.text = name;
		ReferenceForPositionOfCharacters.CharacterAtCenter(name);
	}
	
	void OnCollisionExit2D (Collision2D collisionInfo)
	{
		// MovedCharacter undoes the enlargement and animation that CharacterAtCenter applied to
		// this character.
		ReferenceForPositionOfCharacters.MovedCharacter(collisionInfo.gameObject.name);
	}

}
