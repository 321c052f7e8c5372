/*
 * Loops the character carousel: a character hitting the left collider is moved 1925 units right of
 * its local position, so it reappears past the right end.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftCollision : MonoBehaviour {
	public GameObject[] Characters; 
	private RectTransform ForPositionOfCharacter;
	private LeftCollision Ref;
	private string CharacterName;

	void Start(){
		Ref = GameObject.Find ("LeftCollision").GetComponent<LeftCollision> ();
	}
	
	void OnCollisionEnter2D (Collision2D collisionInfo)
	{
		// The position is read from the first object found with the colliding object's name and
		// written to the colliding object; with unique names these are the same object.
		ForPositionOfCharacter = GameObject.Find (collisionInfo.gameObject.name).GetComponent<RectTransform> ();
		// 1925 is 7 × 275, one full lap of seven slots at the arrow buttons' step size.
		collisionInfo.gameObject.transform.localPosition = new Vector3 (ForPositionOfCharacter.localPosition.x + 1925, ForPositionOfCharacter.localPosition.y, ForPositionOfCharacter.localPosition.z);
	}
	
}
