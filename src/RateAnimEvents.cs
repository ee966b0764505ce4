/*
 * Supplies three effects on a score screen: a sound when sound is on, a 100-point bonus that may
 * set a new best, and a particle burst.
 */
using UnityEngine;

using UnityEngine.UI; 

public class RateAnimEvents : MonoBehaviour {

	private GUIText bestScoreText;
	private GUIText currentScore;

	void whoosh () {
		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}
	}

	void addBonusPoints() {

		int bestScore = GameState.Instance.getBestScore();
		// Example: score 250 with best 300 gives 350, which is saved as the new best and triggers
		// the pow-md animation.
		int score = GameState.Instance.getScore()+100;

		GameState.Instance.setScore(score);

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

	void boomParticles(){

		// Crate nuke spinning particles
		GameObject go = Resources.Load("Effects/pfBonusPoints") as GameObject;
		// Set on the loaded prefab, so the spawned copy draws at order 55.
		go.GetComponent<Renderer>().sortingOrder = 55;
		Instantiate(go, transform.position, Quaternion.identity);
	}
}
