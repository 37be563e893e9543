/*
 * Spawns a dust effect and plays a footstep clip when this trigger enters a collider tagged under.
 */
using UnityEngine;

public class FootDustParticle : MonoBehaviour {
	public GameObject footdust;
	public AudioClip FootClip;
	private Vector3 myPosition;
	private bool _effectSoundOn;
	public FootDustParticle () {	
	}

	// Update is called once per frame
	void  Update (){
		// The position is cached every frame and used as the spawn point.
		myPosition = transform.position;
		
	}
	void  OnTriggerEnter ( Collider myTriggerEnter  ){
		if (myTriggerEnter.tag =="under") {
			if (footdust) {
				Instantiate(footdust, myPosition, footdust.transform.rotation);
			}

			if (FootClip) {

				SoundManager.sm.audio.PlayOneShot(FootClip);

			}

		}
	}
}
