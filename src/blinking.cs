using UnityEngine;

public class blinking : MonoBehaviour {
	private int timing;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timing = (int) Time.time;
		// While the kart is nearly stopped during play, the hint toggles every whole second; for
		// example, Time.time 4.3 gives 4, which is even, so it is shown. Otherwise it keeps its
		// last state.
		if (Kart.speed < 0.15f && GameUI.isPause==false && Kart.isGameOver==false && GameUI.gameStart==true) {
						if(timing % 2 == 0)
								transform.GetComponent<GUITexture>().enabled = true;
						else
							transform.GetComponent<GUITexture>().enabled = false;

				}
		
	}
}
