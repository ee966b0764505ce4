using UnityEngine;

public class SelectLevelGroup : MonoBehaviour {
	GameObject completeLevels;

	// Use this for initialization
	void Start () {
		completeLevels= GameObject.Find("completeLevels");
	}

	/// <summary>
	/// The strip rests at x 0, -7 or -14. The exact compare means swipes are ignored while a tween
	/// is between stops.
	/// </summary>
	void OnSwipeLeft(){
		float x=completeLevels.transform.position.x;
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
