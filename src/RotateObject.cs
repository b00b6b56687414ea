/*
 * Spins the object each frame by axisSpeed degrees per second about its local axes.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public Vector3 axisSpeed;
	
	void Update() {
		transform.Rotate(axisSpeed * Time.deltaTime);
	}

}
