/*
 * Fades this UI element's alpha from 1 to 0 over 1.5 s, but only when at most one camera is
 * enabled.
 */
using UnityEngine;

public class ExitStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Camera[] cam = Camera.allCameras;

		if(cam.Length <= 1)
		{
			TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
			ta.from = 1f;
			ta.to = 0;
			ta.duration = 1.5f;

		}
	}
	
	
}
