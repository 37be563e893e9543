/*
 * Bobs the object between its start height and y 0 forever, each copy with a random 0.9 to 1.4
 * second period.
 */
using UnityEngine;

public class MidBossUpdown : MonoBehaviour
{
	public float	timeSpeed	=	5;
	public float	speed		=	0.05f;
	// Use this for initialization
	void Start ()
	{
		iTween.MoveTo(gameObject, iTween.Hash ( "y", 0, 
				"time", Random.Range(0.9f, 1.4f),
				"easeType", iTween.EaseType.easeInOutSine,
				"loopType", iTween.LoopType.pingPong
			));
	}
}
