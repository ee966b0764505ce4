/*
 * On Start, shows each checkmark only when its saved setting is on; pressing Escape returns to the
 * main menu.
 */
using UnityEngine;

public class OptionsManager : MonoBehaviour {
	
	private bool showLogout = false;
	
	// Use this for initialization
	void Start () {

		GameObject.Find("check-music").GetComponent<Renderer>().enabled = GameState.Instance.getMusicState();
		GameObject.Find("check-sound").GetComponent<Renderer>().enabled = GameState.Instance.getSoundState();
		GameObject.Find("check-vibration").GetComponent<Renderer>().enabled = GameState.Instance.getVibrationState();

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) {
			GameState.Instance.loadLevel( Scenes.MainMenu.ToString() );
		}
	}
}
