/*
 * Shakes the camera on request: SetShake raises a flag, and the next Update starts a coroutine
 * that jitters the position around where it was at that moment for shakeTime seconds.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour
{
	public bool 	shakeNow	=	false;
	public float 	shakeTime;
	public float 	shakeDist;
	public Vector3	neutralPos;
    Vector3 originalPos;

	// Use this for initialization
	void Start ()
	{
		originalPos = transform.position;
	}

	void SetShake ()
	{
		shakeNow = true;
        transform.position = originalPos;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( shakeNow )
		{
			shakeNow = false;
            StartCoroutine(Shake(shakeTime, shakeDist));
		}
	}
	
    IEnumerator Shake(float shakeTime1, float shakeDistance)
    {
        float startTime = Time.time;
        
		neutralPos = transform.position;
        while (Time.time < startTime + shakeTime1)
        {
            // The offset scales with Time.timeScale, so at time scale 0 the camera stays still.
            transform.position = neutralPos + Random.insideUnitSphere * shakeDistance * Time.timeScale;
            yield return null;
        }
        transform.position = neutralPos;
    }
			
}
