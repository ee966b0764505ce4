/*
 * Handles taps on the options screen's toggle and account buttons, and starts or stops the menu
 * music on Start. Each toggle flips its setting in GameState, which saves it, then shows or hides
 * its own checkmark from the stored value.
 */
using UnityEngine;

public class Options : MonoBehaviour {

	bool tapping = false;

	// Use this for initialization
	void Start () {
		GameObject wall = GameObject.Find("menu-wallpaper");
		// sound state
		if (GameState.Instance.getMusicState()) {
			wall.GetComponent<AudioSource>().Play ();
		} else {
			wall.GetComponent<AudioSource>().Stop();
		}
	
	}

	// Update is called once per frame
	void Update () {
		// Count the input touches
		if (Input.touchCount == 1) { 			
			// Acts on touch release rather than press, so a tap toggles once.
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos)) {
					if (gameObject.name == "check-music") {

						GameState.Instance.setMusicState(!GameState.Instance.getMusicState());
						// Reading back the stored value keeps the checkmark matched to what was
						// saved.
						gameObject.GetComponent<Renderer>().enabled = GameState.Instance.getMusicState();

					} else if (gameObject.name == "check-sound") {
						
						GameState.Instance.setSoundState(!GameState.Instance.getSoundState());
						gameObject.GetComponent<Renderer>().enabled = GameState.Instance.getSoundState();
						
					} else if (gameObject.name == "check-vibration") {
						
						GameState.Instance.setVibrationState(!GameState.Instance.getVibrationState());
						gameObject.GetComponent<Renderer>().enabled = GameState.Instance.getVibrationState();
						
					} else if (gameObject.name == "login-fb") {

					} else if (gameObject.name == "logout-fb") {
						// Swaps the buttons by position: login moves into view at y -1, and logout
						// goes to y 5000 off-screen.
						GameObject.Find("login-fb").transform.position = new Vector2(0f, -1f);
						GameObject.Find("logout-fb").transform.position = new Vector2(0f, 5000f);
					} 
				} 
			}
		} 
	}
}
