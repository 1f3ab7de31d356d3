/*
 * Flies the object along its own forward and right axes from input, scaled by Speed and frame
 * time.
 */
using UnityEngine;

public class FreeCamera : MonoBehaviour {
	public float Speed = 10;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float moveDis = 1;
		if(Input.GetKey(KeyCode.LeftShift))
		{
			// Holding Left Shift doubles the speed, for example from 10 to 20 units/s.
			moveDis = 2;
		}
		transform.position += (transform.forward * Input.GetAxis("Vertical") 
										+ transform.right * Input.GetAxis("Horizontal"))
										* Speed * moveDis * Time.deltaTime;
	}
}
