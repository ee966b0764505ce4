/*
 * Puts this object's renderer on the "Foreground" sorting layer with sortOrder, 25 by default,
 * when it starts.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {


    public int sortOrder = 25;
	// Use this for initialization
	void Start () {
        var p = gameObject.GetComponent<ParticleRenderer>();
        p.GetComponent<Renderer>().sortingLayerName = "Foreground";
        p.GetComponent<Renderer>().sortingOrder = sortOrder;
	}
	

}
