/*
 * Turns horizontal one-finger swipes into page changes of the "completeLevels" panel. Each page
 * sits at a fixed x of 0, -7 or -14, and a swipe plays the iTweenEvent named for the neighbouring
 * page.
 */
using UnityEngine;

public class SelectLevelGroup : MonoBehaviour {
	GameObject completeLevels;
	private Vector2 StartPos;
	private bool swiped;

	// Use this for initialization
	void Start () {
		completeLevels= GameObject.Find("completeLevels");
	}

	// A one-finger drag of more than 20 px, mostly sideways, is one swipe.
	void Update () {
		if (Input.touchCount == 1) {
			Touch touch = Input.GetTouch(0);
			Vector2 MoveAmount = touch.position - StartPos;
			if (touch.phase == TouchPhase.Began) {
				StartPos = touch.position;
				// Reset on each new touch so one drag fires at most one swipe.
				swiped = false;
			} else if (touch.phase == TouchPhase.Moved && !swiped && MoveAmount.magnitude > 20f && Mathf.Abs(MoveAmount.x) > Mathf.Abs(MoveAmount.y)) {
				swiped = true;
				if (MoveAmount.x < 0) {
					OnSwipeLeft();
				} else {
					OnSwipeRight();
				}
			}
		}
	}

	void OnSwipeLeft(){
		float x=completeLevels.transform.position.x;
		// Exact comparison means a swipe does nothing while the panel sits between pages, such as
		// during a tween.
		if(x==0){
			iTweenEvent.GetEvent(completeLevels, "frozen").Play();
		} else if(x==(-7f)){
			iTweenEvent.GetEvent(completeLevels, "nukeTown").Play();
		}
	}

	void OnSwipeRight(){
		float x=completeLevels.transform.position.x;
		if(x==-7){
			iTweenEvent.GetEvent(completeLevels, "urban").Play();
		} else if(x==(-14f)){
			iTweenEvent.GetEvent(completeLevels, "frozen").Play();
		}
	}
}
