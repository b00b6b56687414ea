/*
 * Puts the object at startPosition on start, and puts it back there whenever its height drops
 * below underY.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public Vector3 startPosition;
	public float underY;

	void Start () {
		transform.position = startPosition;
	}
	
	void Update () {
		if(transform.position.y < underY) {
			transform.position = startPosition;
		}
	}
}
