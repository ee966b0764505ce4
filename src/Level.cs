using UnityEngine;
using System.Collections;
using UnityEngine.UI; 


/// <summary>
/// Per-level controller; levelIndex is the 1-based number used for ratings and unlocking.
/// </summary>
public class Level : MonoBehaviour {

	private bool shown = false;

	public int levelIndex;

	// Use this for initialization
	void Start () {
		// sound state
		GameObject background = GameObject.Find("background");

		if (GameState.Instance.getMusicState()) {
			background.GetComponent<AudioSource>().Play ();
		} else {
			background.GetComponent<AudioSource>().Stop();
		}

		GameObject.Find("ScoreText").GetComponent<Text>().text = GameState.Instance.getScore().ToString ();
		GameObject.Find("LevelText").GetComponent<Text>().text = "L" + levelIndex.ToString();
	}

	// Update is called once per frame
	void Update () {
		// Checking for moving objects in the scene
		if (!shown && !GameState.Instance.isGameOver()) {

			// Check if we have no crates remaining
			GameObject[] crates = GameObject.FindGameObjectsWithTag("WoodCrates");
			
			// This check runs every frame while no wood crates remain; shown keeps the panel from
			// spawning twice.
			if ( crates.Length == 0 ) {
				checkMovingObjects (); 
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			GameState.Instance.loadLevel( Scenes.SelectLevel.ToString() );
		}

	}

	public void checkMovingObjects () {
		StartCoroutine (CheckObjectsHaveStopped ());
	}

	IEnumerator CheckObjectsHaveStopped(){

		bool allSleeping = false;

		//Find the objects
		GameObject[] gobs = GameObject.FindGameObjectsWithTag("NukeCrates");
		// Waits until every nuke crate's body sleeps, so the level only completes once nothing can
		// still fall.
		while (!allSleeping)
		{
			//Assume they all are sleeping and check if that's false
			allSleeping = true;
			foreach (GameObject go in gobs)
			{
				if (!go.GetComponent<Rigidbody2D>().IsSleeping())
				{
					//One of the objects isn't sleeping, so repeat the while loop next time
					allSleeping = false;
					// Yields one frame and restarts the scan from the first crate.
					yield return null;
					break;
				}
			}
		}

		// Several coroutines can reach here at once, so shown guards the single panel spawn.
		if (allSleeping && !shown) {
			shown = true;
			GameState.Instance.setLevelComplete(true);

			GameObject levelComplete = (GameObject) Resources.Load("pfLevelComplete");
			// Sets the order on the loaded prefab asset, so every later instance inherits it.
			levelComplete.GetComponent<Renderer>().sortingOrder = 50;
			Instantiate(levelComplete, Vector3.zero, Quaternion.identity);
		}
	}

}
