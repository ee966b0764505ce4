/*
 * Drives one world button. Start reads the world's locked flag, shows its lock icon and puts
 * "completeLevels" back at its first page. An unlocked tap on the button's collider plays the
 * tween that shows that world's page.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectWorld : MonoBehaviour {
	public int index;
	private bool locked;
	private GameObject completeLevels;
	// Use this for initialization
	void Start () {
		List<WorldModel> worlds= GameState.Instance.getWorlds();
		// Unlike level buttons, index here counts from 0.
		locked = worlds[index].locked;

        //set lock/unlock icon
        if(index !=0){
            GameObject lockObject = gameObject.transform.FindChild("pfLock").gameObject;
            lockObject.GetComponent<Renderer>().enabled = locked;
        }

        completeLevels= GameObject.Find("completeLevels");
		// Every world button runs this, so the panel starts at x 0, the page position that
		// SelectLevelGroup's swipe checks expect.
		completeLevels.transform.position= new Vector2(0f, -1f);
	}

    void Update()
    {
        // Reacts as soon as the touch begins, unlike level buttons, which wait for release.
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began && locked==false)
        {
			Vector3 touchPoint= Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(touchPoint.x, touchPoint.y);
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos)){

				switch(index){
					case 0:
						iTweenEvent.GetEvent(completeLevels, "urban").Play();
					break;
					case 1:
						iTweenEvent.GetEvent(completeLevels, "frozen").Play();
					break;
					case 2:
						iTweenEvent.GetEvent(completeLevels, "nukeTown").Play();
					break;
					// Any index above 2 falls back to the first world's tween.
					default:
						iTweenEvent.GetEvent(completeLevels, "urban").Play();
					break;
				}
			}
        }
	}
}
