/*
 * Draws this object's particles on the Foreground sorting layer at order 5 within it.
 */
using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour {
	
	void Start() {
		
		this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Foreground";
		this.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 5;
	}
	
	void Update () {
		
	}
}
