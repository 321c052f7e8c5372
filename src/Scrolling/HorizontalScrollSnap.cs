/*
 * Drives the character carousel inside a ScrollRect. Awake lays the characters out in a row and
 * places the wrap colliders just beyond both ends. While no drag is active and horizontal velocity
 * is within ±100, Update eases the centred character toward the center marker and shifts the
 * others by the same amount. It re-enables the arrow buttons once velocity is zero. The collision
 * scripts report the centred character through CharacterAtCenter and MovedCharacter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Scrolling
{
	public class HorizontalScrollSnap : MonoBehaviour
	{
		private int NumberOfCharacters = 0;
		private float speedOfScrollRect = 0;
		private float minimumSpeedOfScrollRectOnLeftScroll = 0;
		private float minimumSpeedOfScrollRectOnRightScroll = 0;
		public GameObject[] Characters;
		public GameObject BigDot; 
		/// <summary>
		/// Anchored x of the first character; each following character sits
		/// distanceBetweenCharacters further right.
		/// </summary>
		public float firstCharacterPosition = -800f;
		public RectTransform center;
		public RectTransform panel;
		public RectTransform RightCollider;
		public RectTransform LeftCollider;
		public GameObject NextButton;
		public GameObject PreviousButton;
		/// <summary>
		/// Set by OnBeginDrag and by the arrow buttons, and cleared only by OnEndDrag; while it is
		/// true, Update does no snapping.
		/// </summary>
		public bool dragging = false;
		public float distanceBetweenCharacters;
		
		
		private ScrollRect _scroll_rect;
		/// <summary>
		/// Name of the character last reported at the centre; until the first report it matches no
		/// character, so Update does nothing.
		/// </summary>
		private string enteredCharacter;
		private PreviousButtonScript ReferenceForTheVariableInPreviousButtonClass;
		private NextButtonScript ReferenceForTheVariableInNextButtonClass;
		
		
		void Awake ()
		{
			_scroll_rect = gameObject.GetComponent<ScrollRect> ();
			
			NumberOfCharacters = Characters.Length;
			float characterPosition = firstCharacterPosition;
			
			// e.g. with -800 and a spacing of 275, seven characters land at -800, -525, … up to
			// 850.
			for (int i = 0; i < NumberOfCharacters; i++) {
				Characters [i].GetComponent<RectTransform> ().anchoredPosition = new Vector3 (characterPosition, Characters [i].GetComponent<RectTransform> ().anchoredPosition.y, 0);
				characterPosition += distanceBetweenCharacters;
			}
			// Left collider sits one spacing plus 200 left of the first character, e.g. -800 - 475
			// = -1275.
			LeftCollider.transform.localPosition = new Vector3 (Characters [0].GetComponent<RectTransform> ().anchoredPosition.x - (distanceBetweenCharacters + 200), Characters [0].GetComponent<RectTransform> ().anchoredPosition.y, 0);
			// From here on this holds the last index, not the count.
			NumberOfCharacters -= 1;
			// Right collider sits one spacing right of the last character, e.g. 850 + 275 = 1125,
			// at the first character's y and z 0.
			RightCollider.transform.localPosition = new Vector3 (Characters [NumberOfCharacters].GetComponent<RectTransform> ().anchoredPosition.x + distanceBetweenCharacters, Characters [0].GetComponent<RectTransform> ().anchoredPosition.y);	
		}
		
		void Start ()
		{
			_scroll_rect = gameObject.GetComponent<ScrollRect> ();

			// Snapping runs only while x velocity lies strictly between these bounds.
			minimumSpeedOfScrollRectOnLeftScroll = -100;
			minimumSpeedOfScrollRectOnRightScroll = 100;
			
			ReferenceForTheVariableInNextButtonClass = GameObject.Find ("CanvasNextButton").GetComponent<NextButtonScript> ();

		}
		
		void Update ()
		{
			speedOfScrollRect = _scroll_rect.velocity.x;
			
			if (!dragging && speedOfScrollRect > minimumSpeedOfScrollRectOnLeftScroll && speedOfScrollRect < minimumSpeedOfScrollRectOnRightScroll) {
				foreach (GameObject character in Characters) {
					if (character.name == enteredCharacter) {
						// Inertia is switched off and movement is stopped so the ScrollRect does
						// not keep moving the content against the lerp; OnBeginDrag turns inertia
						// back on.
						_scroll_rect.inertia = false;
						_scroll_rect.StopMovement ();
						Vector3 tempPosition = character.GetComponent<RectTransform> ().position;
						// Each frame closes a deltaTime*10 share of the gap to the centre, about
						// 17% at 60 fps.
						character.GetComponent<RectTransform> ().position = Vector3.Lerp (character.GetComponent<RectTransform> ().position, center.transform.position, Time.deltaTime * 10);
						
						// The same displacement is added to every other character so the spacing
						// between them stays unchanged.
						Vector3 DifferencePosition = character.GetComponent<RectTransform> ().position - tempPosition;
						foreach (GameObject otherCharacter in Characters) {
							if (otherCharacter.name != enteredCharacter) {
								otherCharacter.GetComponent<RectTransform> ().position += DifferencePosition;
							}
						}
						// StopMovement sets velocity to zero, so after a snap frame this check
						// passes and the buttons come back.
						if(speedOfScrollRect==0){
							NextButton.GetComponent<Button>().interactable=true;
							PreviousButton.GetComponent<Button>().interactable=true;
						}
					}
				}
			}
		}
		
		
		
		
		public void OnBeginDrag ()
		{
			
			GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.Swipe);
			
			// Pauses snapping, and the arrow buttons stay disabled until Update sees zero velocity
			// again.
			dragging = true;
			
			_scroll_rect.inertia = true;
			NextButton.GetComponent<Button> ().interactable = false;
			PreviousButton.GetComponent<Button> ().interactable = false;
		}
		
		public void OnEndDrag ()
		{
			dragging = false;
		}
		
		/// <summary>
		/// Sets the name Update snaps toward, then scales that character to 1.3 and starts its
		/// animation.
		/// </summary>
		public void CharacterAtCenter (string name)
		{
			enteredCharacter = name;
			foreach (GameObject character in Characters) {
				if (character.name == name) {
					character.GetComponent<Animator> ().SetBool ("toPlayTheAnimation", true);
					character.transform.localScale = new Vector3 (1.3f, 1.3f, 0);
				}
			}
		}
		
		/// <summary>
		/// Restores scale 1 and stops the animation; enteredCharacter is left unchanged, so
		/// snapping still targets the last centred name.
		/// </summary>
		public void MovedCharacter (string name)
		{
			foreach (GameObject character in Characters) {
				if (character.name == name) {
					character.GetComponent<Animator> ().SetBool ("toPlayTheAnimation", false);
					character.transform.localScale = new Vector3 (1f, 1f, 0);
				}
			}
		}
	}
}
