/*
 * Scrolls the material's texture left over time as offset = -time × speed, e.g. -0.09 after 10 s
 * at the default speed.
 */
using UnityEngine;

public class QuadWaveMovement : MonoBehaviour {

	public float speed = 0.009f;

	void Update()
	{
		gameObject.GetComponent<Renderer> ().material.mainTextureOffset = new Vector3 (-(Time.time * speed), 0, 0); 
	}
}
