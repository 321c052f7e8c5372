/*
 * Lets the player choose a grid size from 3 x 3 to 7 x 7 with a Slider. The slider value indexes
 * both gridNames and Grids, is shown in GridNumber, and is stored under the SliderValue preference
 * at start and on every change. After each change, only the grid at that index stays active.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SliderOfCharacter
{
	public class GridSlider : MonoBehaviour
	{

		public GameObject[] Grids;
		string[] gridNames;
		string Character;
		public int value1;
		public Text GridNumber;
		public float speed;
		public bool enableDisableSlider;

		
		/// <summary>
		/// All grids start active so they can be looked up, and HideOtherGrids hides them 0.5 s later.
		/// </summary>
		void Awake ()
		{
			foreach(GameObject GO in Grids)
			{
				GO.SetActive(true);
			}
			// The cast truncates; the value must be a whole number from 0 to 4 to index the five
			// grid names.
			value1 = (int)gameObject.GetComponent<Slider> ().value;
		}
		
		void Start ()
		{	
			PlayerPrefs.SetInt ("SliderValue", value1);
			print ("PlayerPrefs.getint =" + PlayerPrefs.GetInt ("SliderValue"));
			
			
			gridNames = new string[]{"3 x 3", "4 x 4", "5 x 5", "6 x 6", "7 x 7"};
			
			GridNumber.text = gridNames [value1];
			
			Invoke ("HideOtherGrids",0.5f);
		}
		
		
		public void CharacterSelected (string name)
		{
			Character = name;
		}
		
		public void HideOtherGrids ()
		{
			foreach (GameObject GM in Grids) {
				
				// A grid is hidden when Compare returns 1, i.e. its name sorts after Grids[0]'s;
				// Grids[0] itself compares equal and stays active.
				if (string.Compare (GM.name, Grids [0].name) == 1) {
					GM.SetActive (false);
				}
			}			
		}

		public void OnvalueChange ()
		{

			GameController.instance.SourceForSfxSounds (GameController.sfxSoundsOfScene.GridSlide);
			value1 = (int)gameObject.GetComponent<Slider> ().value;
			Debug.Log ("Slider Value =" + value1);
			
			PlayerPrefs.SetInt ("SliderValue", value1);
			
			GridNumber.text = gridNames [value1];
			
			// The loop runs over the five names, so Grids needs at least five entries; e.g. value
			// 2 shows Grids[2] (5 x 5) and hides the others.
			for (int i = 0; i < gridNames.Length; i++) {
				if (i == value1) 
				{
					Grids [value1].SetActive (true);
				}
				else 
				{
					Grids [i].SetActive (false);
				}
			}
			// Set on every change and never cleared in this class.
			enableDisableSlider = true;
		}

	} 
}
