/*
 * Swaps the visible player model between the diver and five item forms, and back again. OnItem,
 * given a form number from 0 to 4, hides the diver, shows that form's transformation and plays it.
 * It then starts a coroutine that waits until the transformation clip passes 90% before swapping
 * in the form's running model. For the blowfish and seabob forms, this coroutine also starts the
 * loop sound on SoundManager channel 2. Each form's die message reverses the swap and shows the
 * diver again. BossDie does this for whichever forms are active, also disabling their controllers,
 * then re-enabling PlayerJump.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnim : MonoBehaviour {
	public Animation diverAnim;
	public Animation ArmorTrans;
	public Animation ArmorAnim;
	public Animation blowfishTrans;
	public Animation blowfishAnim;
	public Animation endoscopAnim;
	public Animation hover_Trans;
	public Animation hover_boardAnim;
	public Animation seaTrans;
	public Animation seaAnim;

	public AnimationClip diver_Run;
	public AnimationClip diver_Down;
	public AnimationClip diver_UnderAnim;
	public AnimationClip diver_Upanim;
	public AnimationClip diver_UpHit;
	public AnimationClip diver_Die;

	public AnimationClip armor_Run;
	public AnimationClip armor_Down;
	public AnimationClip armor_Under;
	public AnimationClip armor_Upanim;
	public AnimationClip armor_UpHit;
	public AnimationClip armor_item;

	public AnimationClip blowfish_Run;
	public AnimationClip blowfish_jump;
	public AnimationClip blowfish_land;
	
	public AnimationClip endoscop_trans;
	public GameObject[] endoscopTail;
	
	public AnimationClip hover_Run;
	public AnimationClip hover_Down;
	
	public AnimationClip sea_Run;
	public AnimationClip sea_jump;
	
	public AudioClip blowfishSound;
	public AudioClip seabobSound;

	// Use this for initialization
	void Start () {
		// The armor and endoscope transformation clips play at double speed.
		ArmorTrans["Armor_Trans"].speed = 2f;
		ArmorAnim[armor_item.name].speed = 1f;
		endoscopAnim["endoscope_trans"].speed = 2f;
	}

void OnItem(int itemNum) {
		// Numbers outside 0 to 4 match no case and change nothing.
		switch (itemNum) {
		case 0 :
			ArmorTrans.gameObject.SetActive(true);
			diverAnim.gameObject.SetActive(false);
			ArmorTrans.Play("Armor_Trans");
			StartCoroutine(ArmorTranTime());
			break;
		case 1 :
			blowfishTrans.gameObject.SetActive(true);
			diverAnim.gameObject.SetActive(false);
			blowfishTrans.Play("blowfish_transform");
			StartCoroutine(BlowfishTransTime());

			break;
		case 2 :
			// The endoscope has no separate transformation model: endoscopAnim plays the
			// transformation and then stays shown as the form.
			endoscopAnim.gameObject.SetActive(true);
			diverAnim.gameObject.SetActive(false);
			endoscopAnim.Play("endoscope_trans");
			StartCoroutine("EndoscopsTransTime");

			break;
		case 3 :
			hover_Trans.gameObject.SetActive(true);
			diverAnim.gameObject.SetActive(false);			
			hover_Trans.Play("hover_trans");
			StartCoroutine(HoverTransTime());			
			break;
		case 4 :
			seaTrans.gameObject.SetActive(true);
			diverAnim.gameObject.SetActive(false);
			seaTrans.Play("seabob_trans");
			StartCoroutine("SeaTransTime");

			break;
		}
	}
	
	IEnumerator ArmorTranTime () {
		yield return null;
		while (true) {
			// The check runs once per frame. For example, a 2-second clip at speed 2 passes 0.9
			// after about 0.9 seconds, and the armor model swaps in then.
			if (ArmorTrans["Armor_Trans"].normalizedTime > 0.9f) {
				break;
				}
			yield return null;
			}
		ArmorAnim.gameObject.SetActive(true);
		ArmorTrans.gameObject.SetActive(false);
		ArmorAnim.Play(armor_item.name);
	}
	
	
	IEnumerator BlowfishTransTime () {
		yield return null;
		while (true) {
			if (blowfishTrans["blowfish_transform"].normalizedTime > 0.9f) {
				break;
			}
			yield return null;
		}
		blowfishAnim.gameObject.SetActive(true);
		blowfishTrans.gameObject.SetActive(false);
		blowfishAnim.Play(blowfish_jump.name);
		// Channel 2 carries the form's loop sound; BlowFishDie, SeaDie and BossDie stop it.
		SoundManager.sm.audioSound[2].clip = blowfishSound;
		SoundManager.sm.audioSound[2].Play();
	}
	
	IEnumerator EndoscopsTransTime () {
		yield return null;
		// Instead of checking the clip, this waits one frame plus a fixed 2 seconds, then sends
		// TailOn so each tail piece unparents.
		yield return new WaitForSeconds(2f);
		foreach (GameObject endoscopstail in endoscopTail) {
			endoscopstail.SendMessage("TailOn");
		}
		
	}
	IEnumerator HoverTransTime () {
		yield return null;
		while (true) {
			if (hover_Trans["hover_trans"].normalizedTime > 0.9f) {
				break;
			}
			yield return null;
		}
		hover_boardAnim.gameObject.SetActive(true);
		hover_Trans.gameObject.SetActive(false);
		hover_boardAnim.Play(hover_Run.name);
		
	}
	
	IEnumerator SeaTransTime () {
		yield return null;
		while (true) {
			if (seaTrans["seabob_trans"].normalizedTime > 0.9f) {
				break;
			}
			yield return null;
		}
		seaAnim.gameObject.SetActive(true);
		seaTrans.gameObject.SetActive(false);
		SoundManager.sm.audioSound[2].clip = seabobSound;
		SoundManager.sm.audioSound[2].Play();
		seaAnim.Play(sea_Run.name);
		
	}
	

	void ArmorDie () {
		ArmorAnim.gameObject.SetActive(false);
		diverAnim.gameObject.SetActive(true);
	}
	
	void BlowFishDie () {

		blowfishAnim.gameObject.SetActive (false);
			SoundManager.sm.audioSound [2].Stop ();

		diverAnim.gameObject.SetActive(true);
	}
	
	void EndoscopsDie () {
		// Each tail is sent TailOff and put back under endoscopAnim, undoing the unparenting done
		// by TailOn.
		foreach (GameObject endoscopstail in endoscopTail) {
			endoscopstail.SendMessage("TailOff");
			endoscopstail.transform.parent = endoscopAnim.transform;
		}
		endoscopAnim.gameObject.SetActive(false);
		diverAnim.gameObject.SetActive(true);
	}
	void HoverDie () {
		hover_boardAnim.gameObject.SetActive(false);
		diverAnim.gameObject.SetActive(true);
	}
	void SeaDie() {
		seaAnim.gameObject.SetActive(false);
			SoundManager.sm.audioSound [2].Stop ();
		diverAnim.gameObject.SetActive(true);
	}
	void BossDie () {

		

		// Each form is checked on its own, so every active form is hidden and its controller
		// disabled. The diver and PlayerJump are then always re-enabled.
		if (ArmorAnim.gameObject.activeSelf) {
			ArmorAnim.gameObject.SetActive(false);
			ArmorMan armor = GetComponent<ArmorMan>();
			armor.enabled =false;
		}
		if (hover_boardAnim.gameObject.activeSelf) {
			hover_boardAnim.gameObject.SetActive(false);
			Hover hover = GetComponent<Hover>();
			hover.enabled = false;
		}
		if (endoscopAnim.gameObject.activeSelf) {
			endoscopAnim.gameObject.SetActive(false);
			Endoscops endoscope = GetComponent<Endoscops>();
			endoscope.enabled = false;
		}
		if (blowfishAnim.gameObject.activeSelf) {
			blowfishAnim.gameObject.SetActive(false);
			// The blowfish and seabob forms also stop their loop sound on channel 2.
			SoundManager.sm.audioSound [2].Stop ();
			BlowFish blowfish = GetComponent<BlowFish>();
			blowfish.enabled = false;
		}
		if (seaAnim.gameObject.activeSelf) {
			seaAnim.gameObject.SetActive(false);
			SoundManager.sm.audioSound [2].Stop ();
			Seabob seabob = GetComponent<Seabob>();
			seabob.enabled = false;
		}
		diverAnim.gameObject.SetActive(true);
		PlayerJump diver = GetComponent<PlayerJump>();
		diver.enabled = true;
			SendMessage("BossDie1");

	}
}
