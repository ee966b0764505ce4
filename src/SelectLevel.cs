/*
 * Drives one level button on the level-select screen. Start reads this level's entry from
 * GameState, shows the lock icon when the level is locked and lights the star renderers to match
 * its rating. Update follows one finger at a time and treats it as a tap when it ends or holds
 * still near where it began. A tap counts only if it is the only touch, the level is unlocked and
 * the touch lands on this object's collider; it then resets the game and loads the scene named
 * "level" plus levelIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectLevel : MonoBehaviour {
	public int levelIndex;
	private bool locked;
	private Vector2 StartPos;
    private float minMovement = 20f;
    /// <summary>
    /// -1 means no finger is being followed; a finger is tracked only while this holds its
    /// fingerId.
    /// </summary>
    private int SwipeID = -1;

    void Start () {
        List<LevelModel> levels = GameState.Instance.getLevels();
        // levelIndex counts from 1 while the list counts from 0, so level 3 reads levels[2] and
        // levelIndex must be at least 1.
        int levelID = levelIndex - 1;
        int rating = levels[levelID].rating;
        locked = levels[levelID].locked;

        //set lock/unlock icon
        GameObject lockObject = gameObject.transform.FindChild("pfLock").gameObject;
        lockObject.GetComponent<Renderer>().enabled = locked;

        //set stars state
        Renderer oneStar = gameObject.transform.FindChild("oneStar").GetComponent<Renderer>();
        Renderer twoStars = gameObject.transform.FindChild("twoStars").GetComponent<Renderer>();
        Renderer threeStars = gameObject.transform.FindChild("threeStars").GetComponent<Renderer>();

        // A rating outside 0 to 3 matches no branch and leaves the star renderers as they were.
        if (rating == 0)
        {
            oneStar.enabled = false;
            twoStars.enabled = false;
            threeStars.enabled = false;
        }
        else if (rating == 1)
        {
            oneStar.enabled = true;
            twoStars.enabled = false;
            threeStars.enabled = false;
        }
        else if (rating == 2)
        {
            oneStar.enabled = true;
            twoStars.enabled = true;
            threeStars.enabled = false;
        }
        else if (rating == 3)
        {
            oneStar.enabled = true;
            twoStars.enabled = true;
            threeStars.enabled = true;
        }
	}

    void Update() {

        foreach (Touch touch in Input.touches)
        { 
            Vector2 CurPos = touch.position; 
            Vector2 MoveAmount;
            // A new finger is adopted only when none is tracked, so extra fingers are ignored
            // until the first one is released.
            if (touch.phase == TouchPhase.Began && SwipeID == -1)
            {
                SwipeID = touch.fingerId;
                StartPos = CurPos;
                MoveAmount = CurPos - StartPos;
            }

            else if(touch.fingerId == SwipeID)
            {
                MoveAmount = CurPos - StartPos; 
                // A drag of more than 20 px drops tracking, so that finger's later phases no
                // longer match SwipeID and a swipe never opens a level.
                if(touch.phase == TouchPhase.Moved && MoveAmount.magnitude > minMovement){
                    SwipeID = -1;
                } else if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Ended){

                    SwipeID = -1;

                    // Only a touch that moved less than 10 px from its start counts as a tap; a
                    // release after 15 px of movement clears tracking but loads nothing.
                    if (Input.touchCount == 1 && locked==false && MoveAmount.magnitude < 10)
                    {
			            // With exactly one touch, GetTouch(0) is the touch being handled.
			            Vector3 touchPoint= Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                        Vector2 touchPos = new Vector2(touchPoint.x, touchPoint.y);
                        if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
                        {
                            GameState.Instance.resetGame();

                            //load level
                            GameState.Instance.loadLevel("level"+levelIndex.ToString());
                        }
                    }
                }
            }
        }
    }
}
