/*
 * Shows the game-over panel 1.5 seconds after the object wakes, then records the result. Each
 * reveal increments a shared game-over counter that paces full-screen ads, shows a banner and
 * resets the main camera. It then compares the session score with the saved best, and shows and
 * animates the pow-md marker only on a new best.
 */
using UnityEngine;

using UnityEngine.UI; 
using ChartboostSDK;

public class GameOverManager : MonoBehaviour {

	private GUIText bestScoreText;
	private GUIText currentScore;

	private GameObject go;

	void Awake(){
		gameObject.SetActive (false);
		Invoke ("ShowMeNow", 1.5f);
	}

	void ShowMeNow(){

		gameObject.SetActive (true);


		// Show banner
        GameState.Instance.gameOverCount++;

        // Ads fire on every second game over: the count goes to 1, then to 2, which resets it to
        // 0.
        if(GameState.Instance.gameOverCount >= 2) {
            GameState.Instance.gameOverCount = 0;
            GameManager.Instance.showInterstitial();
            Chartboost.showInterstitial(CBLocation.HomeScreen);
        }
		
		GameManager.Instance.showBanner ();

		// Position elements
		go = GameObject.Find ("mainCamera");
		go.transform.position = new Vector3(0f, 0f, -10f);
		go.transform.rotation = Quaternion.identity;

		int curLevelIndex = GameObject.Find("background").GetComponent<Level>().levelIndex;

		// saveRating only raises a stored rating, so a zero here keeps any earlier rating.
		GameState.Instance.saveRating (curLevelIndex, 0);

		// Update best score if value is greater
		int bestScore = GameState.Instance.getBestScore();
		int score = GameState.Instance.getScore();

		GameState.Instance.setScore (score);

		GameObject.Find("pow-md").GetComponent<Renderer>().enabled = false;

		if (score > bestScore) {
			GameState.Instance.saveBestScore(score);
			GameObject.Find("pow-md").GetComponent<Renderer>().enabled = true;
			GameObject.Find("pow-md").GetComponent<Animation>().Play ();
		}

		bestScoreText = GameObject.Find("bestScore").GetComponent<GUIText>();
		bestScoreText.text = "BEST SCORE " + GameState.Instance.getBestScore();

		currentScore = GameObject.Find("currentScore").GetComponent<GUIText>();
		currentScore.text = "SCORE " + score;
	}

}
