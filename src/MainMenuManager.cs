using UnityEngine;

public class MainMenuManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		GameManager.Instance.showBanner ();

		// Keeps GameState, and its saved data, alive across every later scene load.
		DontDestroyOnLoad (GameState.Instance);

		// Must run before any getter that reads gameDataModel.
		GameState.Instance.initializeGameData ();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
