using UnityEngine;

/// <summary>
/// The race's kart: its speed for the stopped-kart hint, the coins it collects and the game-over
/// flag that the HUD sets when the clock runs out.
/// </summary>
public class Kart : MonoBehaviour {

	public static bool isGameOver;
	public static int coinNo;
	public static float speed;

	void Start () {
		isGameOver = false;
		coinNo = 0;
		PlayerPrefs.SetInt ("CoinCount", coinNo);
	}

	void Update () {
		speed = rigidbody.velocity.magnitude;
	}

	void OnTriggerEnter (Collider other) {
		// A removed coin reads as false, so a trigger that fires again counts nothing.
		if (other && other.tag == "Coin") {
			coinNo++;
			PlayerPrefs.SetInt ("CoinCount", coinNo);
			Destroy (other.gameObject);
		}
	}

	// Leaving the race clears game over, so the menu's back key works again.
	void OnDestroy () {
		isGameOver = false;
	}
}
