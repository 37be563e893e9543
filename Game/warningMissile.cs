/*
 * Shows a warning marker that follows the player's height, flashes and then fires a missile. After
 * 2.5 s it locks in place. A wave grows for 0.2 s, the missile spawns at firePos and carries over
 * the "last" flag, and the marker destroys itself. LastMiassil and NoLast only take effect if they
 * arrive before Fire reaches the end, since the flag is read just before the missile is created.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class warningMissile : MonoBehaviour {
	public GameObject missileObject;
	public Transform firePos,warning;
	public GameObject wave;
	public AudioClip WarningClip,shootClip;
	Transform player;
	bool playerFind;
	bool last;
	void OnEnable()
	{
		wave.SetActive(false);
		player = GameObject.FindGameObjectWithTag("Player").transform;
		StartCoroutine(Fire());
	}

	void Update () {
		// Follows only until Fire sets playerFind, so the marker stays fixed during the final 0.5
		// s before the shot.
		if(player != null &&playerFind == false)
		{
			Vector3 dir = player.position -transform.position;
			// The direction is normalised before x and z are zeroed, so the vertical speed drops
			// when the player is off to the side. For (3, 4, 0), the y part is 0.8 and the marker
			// moves 0.8 × 1.5 = 1.2 units per second.
			dir.Normalize();
			dir.z =0;
			dir.x =0;
			transform.Translate(dir*Time.deltaTime * 1.5f);

		}
	}

	IEnumerator Fire()
	{
		yield return null;
		SoundManager.sm.audio.PlayOneShot(WarningClip,1);
		// 25 loops of 0.1 s give a 2.5 s flash, which matches the wait that follows.
		HOTween.To(warning,0.1f,new TweenParms().Prop("localScale",new Vector3(0.8f,0.8f)).Loops(25,LoopType.YoyoInternal).Ease(EaseType.Linear));
		yield return new WaitForSeconds(2.5f);
		playerFind = true;
		warning.localScale= new Vector3(1.1f,1.1f,1);

		yield return new WaitForSeconds(0.3f);
	
		wave.gameObject.SetActive(true);
		HOTween.To(wave.transform,0.2f,"localScale",new Vector3(0.22f,0.22f,1));
		yield return new WaitForSeconds(0.2f);

		SoundManager.sm.audio.PlayOneShot(shootClip,1);
		GameObject temp = (GameObject)Instantiate(missileObject,firePos.position,missileObject.transform.rotation);
		// Forwards this marker's flag to the new missile, so the manager is told about the salvo's
		// end by that missile later.
		if(last)
		{
			temp.SendMessage("LastMiassil");
		}
		else
		{
			temp.SendMessage("NoLast");
		}
		Destroy(gameObject);
	}

	void LastMiassil()
	{
		last = true;
	}
	void NoLast()
	{
		last = false;
	}
	void OnDestory()
	{
		missileObject = null;
		firePos =null;
		wave= null;
		warning=null;
	}
}
