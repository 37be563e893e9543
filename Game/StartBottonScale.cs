/*
 * Makes the start button pulse between its initial scale and half of it while bobbing toward y
 * 0.05, each as an endless one-second ping-pong loop.
 */
using UnityEngine;

public class StartBottonScale : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash ( "x", transform.localScale.x * 0.5f,
				"y", transform.localScale.y * 0.5f,
				"time", 1,
				"easeType", iTween.EaseType.easeInOutSine,
				"loopType", iTween.LoopType.pingPong
			));
		iTween.MoveTo(gameObject, iTween.Hash ( "y", 0.05f, 
				"time", 1,
				"easeType", iTween.EaseType.easeInOutSine,
				"loopType", iTween.LoopType.pingPong
			));
	}
}
