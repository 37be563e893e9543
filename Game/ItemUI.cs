/*
 * Shows a short item banner. OnItem picks three sprites for item numbers 0 to 4, shows rootUI and
 * tweens the text and character to their places over one second. When the character tween
 * completes a step, both slide out in opposite directions over 0.5 seconds, and rootUI is hidden
 * 0.6 seconds later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class ItemUI : MonoBehaviour {

	
	public	GameObject	rootUI;
	public 	UISprite	back1;
	public 	UISprite	backText2;
	public 	UISprite	backCharacter3;

	// Use this for initialization
	void Start () {
		
		if(rootUI.activeSelf ==true)
		{
			rootUI.SetActive(false);	
		}
		
	}
	
	 void OnItem(int itemNum)
	{
		// Numbers outside 0 to 4 keep the sprite names set last, but the banner is still shown and
		// animated.
		switch(itemNum)
		{
			case 0:
			back1.spriteName = "armo_01";	
			backText2.spriteName = "armo_03";
			backCharacter3.spriteName = "armo_04";
			break;
				
			case 1:
			back1.spriteName = "blow_01";	
			backText2.spriteName = "blow_03";
			backCharacter3.spriteName = "blow_04";
			break;			
			
			case 2:
			back1.spriteName = "endo_01";	
			backText2.spriteName = "endo_03";
			backCharacter3.spriteName = "endo_04";
			break;
				
			case 3:
			back1.spriteName = "hove_01";	
			backText2.spriteName = "hove_03";
			backCharacter3.spriteName = "hove_04";
			break;			
			
			case 4:
			back1.spriteName = "seab_01";	
			backText2.spriteName = "seab_03";
			backCharacter3.spriteName = "seab_04";
			break;			
		}	
		backCharacter3.MakePixelPerfect();
		rootUI.SetActive(true);
		HOTween.To(backText2.transform,1, new TweenParms().Prop("localPosition", new Vector3(-150, -110)).Ease(EaseType.EaseOutCirc));
		HOTween.To(backCharacter3.transform, 1, new TweenParms().Prop("localPosition", new Vector3(150, -110)).Ease(EaseType.EaseOutCirc).OnStepComplete(AnimStepComplete));
	}
	
	void AnimStepComplete()
	{
		HOTween.To(backText2.transform,0.5f, new TweenParms().Prop("localPosition", new Vector3(800, -110)).Ease(EaseType.Linear));
		HOTween.To(backCharacter3.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(-800, -110)).Ease(EaseType.Linear));
		StartCoroutine(StopUI());
	}

	IEnumerator StopUI()
	{
		// 0.6 seconds outlasts the 0.5-second slide-out, so the banner hides only after both
		// sprites have moved off.
		yield return new WaitForSeconds(0.6f);
		rootUI.SetActive(false);
	}
	
}
