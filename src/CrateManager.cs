/*
 * Handles a crate being tapped or reaching the ground. A single touch that begins on the crate's
 * 2D collider counts clicksBeforeDestroy down. Crates named pfIceSmall or pfIceMedium show a crack
 * child when one tap remains. At zero the crate adds 10 points, spawns an explosion effect and
 * destroys itself. hitGround takes the same explosion path when called from elsewhere, scoring
 * only while the game is running. isPressed blocks further taps once destruction has begun.
 */
using UnityEngine;
using System.Collections;
using Heyzap;
using UnityEngine.UI;

public class CrateManager : MonoBehaviour
{
    private GUIText scoreText;
    private bool isPressed;

    public bool clickable;

    public int clicksBeforeDestroy = 1;

    // Use this for initialization
    void Start()
    {
        isPressed = false;
        // Two-tap crates start with their "crack" child's renderer hidden, and Crack turns it back
        // on.
        if (clicksBeforeDestroy == 2)
        {
            gameObject.transform.FindChild("crack").GetComponent<Renderer>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (clickable && !GameState.Instance.isGameOver())
                {
                    Vector2 p = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                    // The touch counts only if the collider OverlapPoint returns at the touch's
                    // world point is this crate's own.
                    if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(p) && !isPressed)
                    {
                        // Example: with clicksBeforeDestroy 2, the first tap leaves 1 and ice
                        // cracks, the second leaves 0 and the crate explodes.
                        clicksBeforeDestroy -= 1;

                        if (gameObject.name == "pfIceSmall" || gameObject.name == "pfIceMedium")
                        {
                            if (clicksBeforeDestroy == 1)
                            {
                                StartCoroutine(Crack());
                            }
                        }

                        if (clicksBeforeDestroy == 0)
                        {
                            updateScore();
                            isPressed = true;
                            StartCoroutine(CrateExplode());
                        }
                    }
                }
            }
        }

    }

    public void hitGround()
    {
        if (!GameState.Instance.isGameOver())
        {
            updateScore();
        }
        isPressed = true;
        StartCoroutine(CrateExplode());
    }

    private void updateScore()
    {
        int score = GameState.Instance.getScore();
        score += 10;
        GameState.Instance.setScore(score);
        // The score is written to GameState and to the UI Text on the object named "ScoreText",
        // which must exist in the scene.
        GameObject.Find("ScoreText").GetComponent<Text>().text = GameState.Instance.getScore().ToString();

    }

    IEnumerator CrateExplode() {
        var bpFx = Resources.Load("Effects/pfCrateExplode") as GameObject;
        // The loaded prefab asset itself gets sortingOrder 25, so every later instance carries it
        // too.
        bpFx.GetComponent<Renderer>().sortingOrder = 25;
        Instantiate(bpFx, gameObject.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.05f);
        Destroy(gameObject);
    }

    IEnumerator Crack()
    {
        gameObject.transform.FindChild("crack").GetComponent<Renderer>().enabled = true;
        var bpFx = Resources.Load("Effects/pfIceCracked") as GameObject;
        bpFx.GetComponent<Renderer>().sortingOrder = 25;
        Instantiate(bpFx, gameObject.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.01f);
    }
}
