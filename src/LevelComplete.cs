/*
 * Makes a level-complete button act on a single-finger tap. The object's own name picks the
 * action: restart replays the level, select returns to the main menu, and next loads the following
 * level. Each action plays the click sound when sound is enabled and waits 0.2 seconds so it can
 * be heard. It then hands the scene change to GameState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelComplete : MonoBehaviour {

	void Update () {
		// Count the input touches
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) { 
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			
			// True only when the collider OverlapPoint reports at the touch point is this object's
			// own.
			if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos)) {
				
				if (gameObject.name == "restart") {
					
					StartCoroutine( Restart() );
					
				} else if (gameObject.name == "select") {
					
					StartCoroutine( SelectLevel () );
				} else if (gameObject.name == "next") {

					StartCoroutine( NextLevel ());
				}
			} 
		} 
	}

	IEnumerator Restart(){
		
		GameManager.Instance.hideBanner();

		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}
		
		yield return new WaitForSeconds(0.2f);
		
		GameState.Instance.restartLevel();
		
	}

	IEnumerator SelectLevel (){ 

		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}

		yield return new WaitForSeconds(0.2f);

		// Clears lives and flags before leaving; the score is left as is.
		GameState.Instance.resetGame();

		GameState.Instance.loadLevel( Scenes.MainMenu.ToString() );
	}

	IEnumerator NextLevel(){

		GameManager.Instance.hideBanner();

		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}

		yield return new WaitForSeconds(0.2f);

		int curLevelIndex = GameObject.Find("background").GetComponent<Level>().levelIndex;
		// Scene names follow level plus number: index 7 leads to scene level8.
		int nextLevel = curLevelIndex+1;	

		GameState.Instance.setLevel( "level" +  nextLevel.ToString() );

		// nextLevel resets lives and flags but keeps the score, then loads the name just set.
		GameState.Instance.nextLevel();

	}

	IEnumerator TakeScreenshot() {

		int levelIndex = GameObject.Find("background").GetComponent<Level>().levelIndex;

		yield return new WaitForEndOfFrame();

		Dictionary<string, string> feedData = new Dictionary<string, string>();
		feedData.Add("message", "Level " + levelIndex.ToString() + " completed!");
		feedData.Add("privacy", "{\"value\": \"ALL_FRIENDS\"}");
		feedData.Add("link", "https://play.google.com/store/apps/details?id=com.galrovan.crate&hl=en");
		feedData.Add("name", "Crate");
		feedData.Add("caption", "Play Now on Android!");
		feedData.Add("picture", "http://www.galrovan.com/v1/icons/crate-nuke.png");
		feedData.Add("description", "Gained new level in Crate! Can you beat my score?");
	
	}
}
