/*
 * Spawns floating text labels that rise and fade, cloned from a template label in the UI
 * hierarchy. Awake fills any unassigned reference by tag, PosCu places a point over this object on
 * the UI camera's plane, and each coroutine clones a label, styles it, adds a fade tween and a
 * rise tween, and schedules its removal. All work in the coroutines runs before their only yield,
 * so the label is fully set up in the frame the coroutine starts.
 */
using UnityEngine;
using System.Collections;

public class ItemEatManager : MonoBehaviour {	
	public GameObject eatItemLabel;
	
	public Camera mainCamera;
	public Camera uicamera;
	
	public float WaitTime;
	
	public Color32 OutColor = new Color32 (255,128,0,255);
	public Color32 InColor = new Color32 (255,255,0,255);
	
	public string LabelText = string.Empty;
	
	/// <summary>
	/// Only fills references left empty in the Inspector; the coroutines call it again while the
	/// template is still missing.
	/// </summary>
	void Awake()
	{
		if(eatItemLabel == null){
			eatItemLabel = GameObject.FindWithTag("eatItem").gameObject;
		}
		if(mainCamera == null){
			mainCamera = GameObject.FindWithTag("MainCamera").camera;
		}
		if(uicamera == null){
			uicamera = GameObject.FindWithTag("2dui").camera;
		}
	}
	
	/// <summary>
	/// Projects through the main camera to screen pixels, then back out through the UI camera, so
	/// the label appears over this object; z comes from the template so the clone sits at the
	/// template's UI depth.
	/// </summary>
	public Vector3 PosCu()
	{		
		Vector3 temp = mainCamera.WorldToScreenPoint(transform.position);
		Vector3 tempa = uicamera.ScreenToWorldPoint(temp);
		tempa.z = eatItemLabel.transform.position.z;
		
		return tempa;
	}
	
	IEnumerator EatCoinitem(string text)
	{
		if(eatItemLabel == null){
			Awake();
		}
		
		GameObject temp = (GameObject)Instantiate(eatItemLabel,PosCu(),Quaternion.identity);
		
		// Parenting under the template's parent puts the clone in the same UI hierarchy as the
		// template.
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3(1,1,1);
		
		UILabel label = temp.GetComponent<UILabel>();
		label.text = text;
		
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = OutColor;
		label.color = InColor;
		
		TweenColor tcolor = temp.AddComponent<TweenColor>();
		
		tcolor.duration = 2;
		tcolor.from = label.color;
		// Color32 is a struct, so setting to.a leaves from opaque: the label fades from InColor to
		// fully transparent over 2 seconds, starting at once.
		tcolor.to = label.color;
		tcolor.to.a = 0f;
		
		
		TweenPosition tp = temp.AddComponent<TweenPosition>();
		tp.from = temp.transform.localPosition;
		tp.to = new Vector3(temp.transform.localPosition.x,temp.transform.localPosition.y + 50,temp.transform.localPosition.z);
		tp.duration = 2;
		// Only the rise waits WaitTime; it then climbs 50 local units over 2 seconds.
		tp.delay = WaitTime;
		
		// The clone is removed 2.5 seconds after creation, whatever WaitTime is.
		Destroy(temp.gameObject, 2.5f);
		
		yield return null;
	}
	IEnumerator UIEatCoinitem(string text)
	{
		if(eatItemLabel == null){
			Awake();
		}
		
		// Uses this object's own position with no camera conversion.
		GameObject temp = (GameObject)Instantiate(eatItemLabel,transform.position,Quaternion.identity);
		
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3(1,1,1);
		
		UILabel label = temp.GetComponent<UILabel>();
		label.text = text;
		
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = OutColor;
		label.color = InColor;
		
		TweenColor tcolor = temp.AddComponent<TweenColor>();
		
		tcolor.duration = 2;
		tcolor.from = label.color;
		tcolor.to = label.color;
		tcolor.to.a = 0f;
		
		
		TweenPosition tp = temp.AddComponent<TweenPosition>();
		tp.from = temp.transform.localPosition;
		tp.to = new Vector3(temp.transform.localPosition.x,temp.transform.localPosition.y + 50,temp.transform.localPosition.z);
		tp.duration = 2;
		tp.delay = WaitTime;
		
		Destroy(temp.gameObject, 2.5f);
		
		yield return null;
	}
	void TPosition(GameObject tem)
	{
		TweenPosition tp = tem.AddComponent<TweenPosition>();
		tp.from = tem.transform.position;
		tp.to = new Vector3(tem.transform.position.x,tem.transform.position.y + 50,tem.transform.position.z);
		tp.duration = 2;
		tp.delay = WaitTime;
		
	}
	
	IEnumerator EatCoinitem1(string text)
	{
		if(eatItemLabel == null){
			Awake();
		}
		
		GameObject objectTemp = GameObject.FindGameObjectWithTag("eatitem1");
		// Clones the object tagged "eatitem1" instead of the template, still parents it under the
		// template's parent, and sets its scale to 28 instead of 1.
		GameObject temp = (GameObject)Instantiate(objectTemp,PosCu(),Quaternion.identity);
		
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3(28,28,1);
		
		UILabel label = temp.GetComponent<UILabel>();
		label.text = text;
		
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = OutColor;
		label.color = InColor;
		
		TweenColor tcolor = temp.AddComponent<TweenColor>();
		
		tcolor.duration = 2;
		tcolor.from = label.color;
		tcolor.to = label.color;
		tcolor.to.a = 0f;
		
		
		TweenPosition tp = temp.AddComponent<TweenPosition>();
		tp.from = temp.transform.localPosition;
		tp.to = new Vector3(temp.transform.localPosition.x,temp.transform.localPosition.y + 50,temp.transform.localPosition.z);
		tp.duration = 2;
		tp.delay = WaitTime;
		
		Destroy(temp.gameObject, 2.5f);
		
		yield return null;
	}
}
