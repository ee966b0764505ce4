/*
 * Reacts when this object's 2D collider hits the object named groundCollider, choosing by tag and
 * by the level GameState reports. Outside the main menu, a NukeCrates object costs a life while
 * the game runs and no level is complete. That hit shakes the camera, may vibrate, removes a life
 * icon and, at no lives left, sets game over and shows the game-over prefab. The crate is then
 * destroyed and an explosion spawned. A WoodCrates object hands scoring to CrateManager.hitGround
 * before being destroyed. On the main menu every object is simply destroyed, and other tags
 * elsewhere are left alone.
 */
using UnityEngine;

public class DestroyOffScreen : MonoBehaviour
{

    public Vector3 screenPosition = new Vector3(0f, 0f, 25f);

    void Start()
    {


    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "groundCollider")
        {
            // x is read before Destroy so the explosion can be placed at the crate's horizontal
            // position.
            float x = gameObject.transform.position.x;

            if (gameObject.tag == "NukeCrates" && GameState.Instance.getLevel() != Scenes.MainMenu.ToString())
            {
                if (!GameState.Instance.isGameOver())
                {
                    if (!GameState.Instance.isLevelComplete())
                    {
                        GameState.Instance.minusLife();

                        // Needs an object named "mainCamera" that carries a CameraShake component.
                        GameObject cameraObject = GameObject.Find("mainCamera");
                        CameraShake cs = (CameraShake)cameraObject.GetComponent(typeof(CameraShake));
                        cs.Shake();

                        if(GameState.Instance.getVibrationState())
                        {
                            Handheld.Vibrate();
                        }


                        // Icons are removed by the life count after the decrement: 2 removes
                        // pfNukeIcon1, 1 removes pfNukeIcon2, and below 1 removes pfNukeIcon3 and
                        // ends the game.
                        if (GameState.Instance.getLives() == 2)
                        {
                            Destroy(GameObject.Find("pfNukeIcon1"));
                        }
                        else if (GameState.Instance.getLives() == 1)
                        {
                            Destroy(GameObject.Find("pfNukeIcon2"));
                        }
                        else if (GameState.Instance.getLives() < 1)
                        {
                            GameState.Instance.setGameOver(true);
                            Destroy(GameObject.Find("pfNukeIcon3"));

                            var gameOverObject = Resources.Load("pfGameOver") as GameObject;
                            gameOverObject.GetComponent<Renderer>().sortingOrder = 50;
                            Instantiate(gameOverObject, new Vector3(0f, 0f, 25f), Quaternion.identity);
                        }
                    }
                }

                // Unity defers destruction to the end of the frame, so the explosion lines below
                // still run.
                Destroy(gameObject);

                var bpFx = Resources.Load("pfExplosion") as GameObject;

                // The explosion's height comes from the bottom-left screen corner at depth 25
                // converted to world space. One unit is added to that y, and the crate's x is
                // used.
                bpFx.transform.position = Camera.main.ScreenToWorldPoint(screenPosition);

                Instantiate(bpFx, new Vector3(x, bpFx.transform.position.y+1f, 0f), Quaternion.identity);
            }
            else if (gameObject.tag == "WoodCrates" && GameState.Instance.getLevel() != Scenes.MainMenu.ToString())
            {
                if (!GameState.Instance.isGameOver())
                {
                    CrateManager cm = (CrateManager)gameObject.GetComponent("CrateManager");
                    cm.hitGround();
                }
                // The wood crate is destroyed whether or not the game is over.
                Destroy(gameObject);
            } 
            else if(GameState.Instance.getLevel() == Scenes.MainMenu.ToString())
            {
                Destroy(gameObject);
            }



        }
    }

    void GameOverNow()
    {
    }


}
