/*
 * Copies the inspector colour into the scene's global fog colour once at start.
 */
using UnityEngine;

public class Fog : MonoBehaviour {

	public Color fogColor;

	void Start () {
		RenderSettings.fogColor = fogColor;
	}

}
