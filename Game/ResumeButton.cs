/*
 * Hides the pause panel and plays a three-step countdown before returning control. Each number
 * grows tenfold over 1 s, ignoring the frozen time scale. When it reaches scale 1 it is hidden and
 * reset to 0.1, and the next one starts. After the third, time runs again and the pause panel is
 * reset and hidden.
 */
using UnityEngine;
using System.Collections;

public class ResumeButton : MonoBehaviour {
	public GameObject pausePanelOff;
	public GameObject Num1,Num2,Num3;

	void OnClick()
	{
		pausePanelOff.SetActive(false);
		Num1.SetActive(true);
		Num2.SetActive(true);
		Num3.SetActive(true);
		StartCoroutine("NumAnim");
	}

	IEnumerator NumAnim()
	{
		// From the 0.1 scale each number is reset to, the tween ends at 0.1 × 10 = 1, which is the
		// exact value the loop waits for.
		iTween.ScaleTo(Num1,iTween.Hash("x",Num1.transform.localScale.x* 10,"y",Num1.transform.localScale.y * 10,"time",1,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));
		print("bb");
		while(true)
		{
			yield return null;
			// Checked every frame: the exact comparison only matches once the tween settles on its
			// target.
			if(Num1.transform.localScale.x == 1)
			{
				Num1.SetActive(false);
				Num1.transform.localScale = new Vector3(0.1f,0.1f,1);
				iTween.ScaleTo(Num2,iTween.Hash("x",Num2.transform.localScale.x* 10,"y",Num2.transform.localScale.y * 10,"time",1,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));
			}
			if(Num2.transform.localScale.x == 1)
			{
				Num2.SetActive(false);
				Num2.transform.localScale = new Vector3(0.1f,0.1f,1);
				iTween.ScaleTo(Num3,iTween.Hash("x",Num3.transform.localScale.x* 10,"y",Num3.transform.localScale.y * 10,"time",1,"easetype",iTween.EaseType.easeOutSine,"ignoretimescale",true));
			}
			if(Num3.transform.localScale.x == 1)
			{
				Num3.SetActive(false);
				Num3.transform.localScale = new Vector3(0.1f,0.1f,1);
				Time.timeScale = 1;
				// Restores the pause animation before the panel is deactivated.
				transform.parent.SendMessage("ResetAnim");
				transform.parent.gameObject.SetActive(false);
				break;
			}
		}
		yield return null;
	}
}
