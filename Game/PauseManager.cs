/*
 * Plays the pause panel's intro effect when the panel is enabled. Two icons grow fourfold and fade
 * out, and a small icon shrinks by half partway through. Every tween ignores the time scale, and
 * the fade steps once per frame, so the effect runs while game time is frozen at zero. ResetAnim
 * puts the scales and alphas back for the next pause.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class PauseManager : MonoBehaviour {

	public GameObject pauseAni, pauseAni2, smallPause;
	void OnEnable()
	{
		StartCoroutine("PauseAnim");


	}

	IEnumerator PauseAnim()
	{
		yield return null;
		// The scale is read at call time, so any scale left over from a previous pause would be
		// multiplied again.
		iTween.ScaleTo(pauseAni,iTween.Hash("x",pauseAni.transform.localScale.x*4,"y",pauseAni.transform.localScale.y*4,"time",0.3f,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));	
		iTween.ScaleTo(pauseAni2,iTween.Hash("x",pauseAni2.transform.localScale.x*4,"y",pauseAni2.transform.localScale.y*4,"time",0.3f,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));	
		UISprite sprite2 = pauseAni2.GetComponent<UISprite>();
		UISprite sprite = pauseAni.GetComponent<UISprite>();
		bool smallShrunk = false;
		while(true)			
		{
			yield return null;
	
			// Starting from 1, the alpha reaches 0.7 after 15 frames and 0 after about 50,
			// whatever the frame rate.
			sprite.alpha -= 0.02f;
			sprite2.alpha -= 0.02f;

			// smallShrunk makes sure the small icon shrinks only once, when the alpha first drops to
			// 0.7.
			if(sprite2.alpha <= 0.7f && smallShrunk == false)	
			{
				smallShrunk= true;
				iTween.ScaleTo(smallPause.gameObject,iTween.Hash("x",smallPause.transform.localScale.x* 0.5f,"y",smallPause.transform.localScale.y* 0.5f,"time",0.4f,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));
			}


			if(sprite2.alpha <=0 && sprite.alpha <=0)
			{
				break;
			}
		}
	}

	/// <summary>
	/// The resume button sends this to its parent after the countdown, so the next pause starts
	/// from scale 1 and full alpha.
	/// </summary>
	void ResetAnim()
	{
		pauseAni.transform.localScale = new Vector3(1,1,1);
		pauseAni2.transform.localScale = new Vector3(1,1,1);
		UISprite sprite2 = pauseAni2.GetComponent<UISprite>();
		UISprite sprite = pauseAni.GetComponent<UISprite>();
		sprite2.alpha = 1;
		sprite.alpha =1;
		smallPause.transform.localScale = new Vector3(0,0,1);

	}

	void AfterAnim()
	{

	}
}
