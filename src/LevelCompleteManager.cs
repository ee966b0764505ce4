/*
 * Shows the level-complete panel two seconds after it wakes and records the result once. It shows
 * a banner, resets the main camera and saves a new best score. It also stores the remaining lives
 * as the level's star rating, unlocks this level and the next, and fills in the level, score and
 * star displays.
 */
using UnityEngine;

using UnityEngine.UI; 

public class LevelCompleteManager : MonoBehaviour {

	private GUIText bestScoreText;
	private GUIText currentScore;
	
	private GameObject go;

	private bool shown = false;
	
	void Awake(){
		gameObject.SetActive (false);
		Invoke ("LevelComplete", 2f);
	}

	void LevelComplete() {
		
		gameObject.SetActive (true);

		// Show banner
		GameManager.Instance.showBanner ();
		
		// Position elements
		go = GameObject.Find ("mainCamera");
		go.transform.position = new Vector3(0f, 0f, -10f);
		go.transform.rotation = Quaternion.identity;

		// Save rating
		if (!shown) {

			shown = true;

			// Update best score if value is greater
			int bestScore = GameState.Instance.getBestScore();

			// Get current lives
			int lives = GameState.Instance.getLives();

			int curLevelIndex = GameObject.Find("background").GetComponent<Level>().levelIndex;

			int score = GameState.Instance.getScore();
			
			GameObject.Find("pow-md").GetComponent<Renderer>().enabled = false;
			
			if (score > bestScore) {
				GameState.Instance.saveBestScore(score);
			}
			
			// Lives left become the rating, so finishing with 2 lives stores 2 unless a higher
			// rating exists.
			GameState.Instance.saveRating ( curLevelIndex, lives );
			
			GameState.Instance.unLockLevel ( curLevelIndex );
			// On the last level the next number is out of range, and unLockLevel ignores it.
			GameState.Instance.unLockLevel ( curLevelIndex + 1 );

			GameObject.Find("levelInfo").GetComponent<GUIText>().text = "LEVEL " + curLevelIndex.ToString();

			bestScoreText = GameObject.Find("bestScore").GetComponent<GUIText>();
			bestScoreText.text = "BEST SCORE " + GameState.Instance.getBestScore();
			
			currentScore = GameObject.Find("currentScore").GetComponent<GUIText>();
			currentScore.text = "SCORE " + score;

			// Show how many lives were lost
			if ( lives == 1 ) {
				GameObject.Find("oneStar").SetActive(true);
				GameObject.Find("twoStars").SetActive(false);
				GameObject.Find("threeStars").SetActive(false);
			} else if ( lives == 2 ) {
				GameObject.Find("oneStar").SetActive(false);
				GameObject.Find("twoStars").SetActive(true);
				GameObject.Find("threeStars").SetActive(false);
			} else if ( lives == 3 ) {
				GameObject.Find("oneStar").SetActive(false);
				GameObject.Find("twoStars").SetActive(false);
				GameObject.Find("threeStars").SetActive(true);
			}
		}
	}
}
