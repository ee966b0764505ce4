/*
 * Turns a single-finger tap on a main-menu button into an action chosen by the object's name. play
 * goes to level selection with the banner hidden, while options and info show the banner and open
 * their scenes. The share button waits a frame, assembles feed fields and marks the game as shared
 * in GameState. Button actions play a click when sound is on and wait 0.2 seconds before loading.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class MainMenu : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		// Count the input touches
		if (Input.touchCount == 1) { 

			// Reacts only to the frame a touch begins, so holding a finger fires once.
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
			
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);

				// The touch counts only when the collider found at that point belongs to this
				// button.
				if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos)) {

					if (gameObject.name == "play") {

						StartCoroutine( PlayNow() );

					} else if (gameObject.name == "options") {
						
						StartCoroutine( Options () );

					} else if (gameObject.name == "info") {
						
						StartCoroutine( Info () );

					} else if (gameObject.name == "share-facebook") {

						StartCoroutine( postToWall () );

					}

				} 
			}
		} 
	}

	IEnumerator postToWall() {

		yield return new WaitForEndOfFrame();

		Dictionary<string, string> feedData = new Dictionary<string, string>();
		feedData.Add("message", "Now available on Google Play Store!");
		feedData.Add("privacy", "{\"value\": \"ALL_FRIENDS\"}");
		feedData.Add("link", "https://play.google.com/store/apps/details?id=com.galrovan.crate&hl=en");
		feedData.Add("name", "Crate");
		feedData.Add("caption", "Play Now on Android!");
		feedData.Add("picture", "http://www.galrovan.com/v1/icons/screen1.png");
		feedData.Add("description", "Destroy all crates and avoid nuke crates from falling into the fiery ground, the game is over when no more lives are left.");

		GameState.Instance.setShared(true);

	}

	IEnumerator PlayNow(){

		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}

		// The short wait lets the click sound start before the scene changes.
		yield return new WaitForSeconds(0.2f);

		GameManager.Instance.hideBanner();

		GameState.Instance.loadLevel( Scenes.SelectLevel.ToString() );
	}
	
	IEnumerator Options(){

		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}

		yield return new WaitForSeconds(0.2f);

		GameManager.Instance.showBanner();

		GameState.Instance.loadLevel( Scenes.Options.ToString() );
	}

	IEnumerator Info(){

		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}

		yield return new WaitForSeconds(0.2f);

		GameManager.Instance.showBanner();
		
		GameState.Instance.loadLevel( Scenes.Info.ToString() );
	}
}
