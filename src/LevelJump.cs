/*
 * Loads the named scene as soon as any collider enters this trigger.
 */
using UnityEngine;

public class LevelJump : MonoBehaviour {

	public string levelName;
	
	void OnTriggerEnter () {
		Application.LoadLevel(levelName);
	}
	
}
