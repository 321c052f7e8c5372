/*
 * Drifts the object right at 5 units per second and snaps it back to local x -804 once it passes
 * 823; pressing Escape quits the application.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour
{
	Vector3 pos1 = new Vector3 (-804, 0.5f, 0);
	int speed = 5;
	void Update ()
	{
		transform.Translate (Vector3.right * Time.deltaTime * speed);
		if (transform.localPosition.x > 823)
			transform.localPosition = pos1;
		
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}

}
