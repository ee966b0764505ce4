/*
 * Runs the game-over buttons. While GameState reports game over, a single touch beginning on this
 * object's collider starts Restart if the object is named "restart", or SelectLevel if it is named
 * "select". Each replaces the interstitial, plays the attached sound if sound is on, and waits 0.2
 * seconds. Restart then restarts the level, while SelectLevel resets the game and loads the main
 * menu.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour
{

    void Update()
    {

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (GameState.Instance.isGameOver())
                {
                    Vector2 p = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                    if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(p))
                    {
                        if(gameObject.name == "restart")
                        {
                            StartCoroutine(Restart());
                        }
                        else if(gameObject.name == "select")
                        {
                            StartCoroutine(SelectLevel());
                        }  
                    }
                }
            }
        }

    }


    IEnumerator Restart()
    {
        // Only Restart hides the banner; SelectLevel leaves it as it is.
        GameManager.Instance.hideBanner();
        GameManager.Instance.hideInterstitial();

        if (GameState.Instance.getSoundState())
        {
            GetComponent<AudioSource>().Play();
        }
        // The 0.2 second pause gives the button sound time to play before the scene changes.
        yield return new WaitForSeconds(0.2f);
        GameState.Instance.restartLevel();
    }

    IEnumerator SelectLevel()
    {
        GameManager.Instance.hideInterstitial();

        if (GameState.Instance.getSoundState())
        {
            GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(0.2f);
        GameState.Instance.resetGame();
        GameState.Instance.loadLevel(Scenes.MainMenu.ToString());
    }
}
