/*
 * Scales x by 4:3 over the screen aspect, so a 16:9 screen gets ×0.75.
 */
using UnityEngine;

public class GuiRatioFixer : MonoBehaviour {
	
	public float m_NativeRatio = 1.3333334f;

	// Use this for initialization
	void Start () {

		float ratio = (float)Screen.width / Screen.height;

		Vector3 scale = transform.localScale;
		
		scale.x *= m_NativeRatio / ratio;
		
		transform.localScale = scale;
	}

}
