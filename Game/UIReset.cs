/*
 * On every enable, restores full alpha and the stored scale and re-enables the alpha and scale
 * tweens; OffObject deactivates the object.
 */
using UnityEngine;

public class UIReset : MonoBehaviour {
	
	public	Vector3	localScale;

	void OnEnable () {
		UISprite temp = GetComponent<UISprite>();
		temp.alpha = 1.0f;
		transform.localScale = localScale;
		TweenAlpha	atemp = GetComponent<TweenAlpha>();
		TweenScale	stemp = GetComponent<TweenScale>();
		atemp.enabled = true;
		stemp.enabled = true;
		
	}
	
	void OffObject()
	{
		
		this.gameObject.SetActive(false);
		
	}
	
}
