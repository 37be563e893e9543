/*
 * When an object tagged "Player" enters this trigger, plays the hit sound through SoundManager and
 * spawns the hit effect at that object.
 */
using UnityEngine;

public class LaserHitSound : MonoBehaviour {
	public AudioClip hitSound;
    public GameObject hitEffect;

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player"){ 
            SoundManager.sm.audio.PlayOneShot(hitSound,1);
            Instantiate(hitEffect,col.transform.position,hitEffect.transform.rotation);
        }
	}
}
