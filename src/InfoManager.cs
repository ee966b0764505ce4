using UnityEngine;
using ChartboostSDK;

public class InfoManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Music
		GameObject wall = GameObject.Find("menu-wallpaper");
		// sound state
		if (GameState.Instance.getMusicState()) {
			wall.GetComponent<AudioSource>().Play ();
		} else {
			wall.GetComponent<AudioSource>().Stop();
		}

        // Shows an interstitial every time the info screen opens.
        Chartboost.showInterstitial(CBLocation.HomeScreen);
	}

	// Update is called once per frame
	void Update () {
		// Escape is the Android back button here.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			GameState.Instance.loadLevel( Scenes.MainMenu.ToString() );
		}
	}
}
