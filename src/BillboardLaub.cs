/*
 * Each frame, turns the object toward the main camera and shows its renderer only while the object
 * is in front of the camera.
 */
using UnityEngine;

public class BillboardLaub : MonoBehaviour {

	private Transform mainCamTransform;
	private Transform cachedTransform;
	
	// Use this for initialization
	void Start () {
		mainCamTransform = Camera.main.transform;
		cachedTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos;
		Vector3 screenPos = mainCamTransform.InverseTransformPoint(cachedTransform.position); 
		if(screenPos.z >= 0)
		{
			pos = mainCamTransform.position - cachedTransform.position;
			// With x and z zeroed, camera minus pos is the camera's position at the object's own
			// height, so LookAt turns the object only about its vertical axis.
			pos.x = pos.z = 0.0f;
			cachedTransform.LookAt(mainCamTransform.position - pos);
			renderer.enabled = true;
		}
		else
		{
			renderer.enabled = false;
		}
	}
}
