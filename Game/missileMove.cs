/*
 * Moves a missile along its local left axis at moveSpeed units per second. It plays a sound and an
 * effect when it touches the player. A flag set just after spawning marks the last missile of a
 * salvo, and only that missile tells the enemy manager to start missiles again when LastMi
 * arrives.
 */
using UnityEngine;

public class missileMove : MonoBehaviour {
	public float moveSpeed = 0.5f;
	public GameObject effectObject;
	public AudioClip hitSound;
	public bool lastMissail;

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			SoundManager.sm.audio.PlayOneShot(hitSound,1);
			Instantiate(effectObject,col.transform.position,effectObject.transform.rotation);
		}
	}

	void Update () {
		transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
	}

	/// <summary>
	/// Sent by warningMissile right after it instantiates this missile.
	/// </summary>
	void LastMiassil()
	{	
		lastMissail = true;
	}
	void NoLast()
	{
		lastMissail = false;
	}

	void LastMi()
	{
		// Missiles without the flag ignore LastMi, so the manager is told only by the flagged one.
		if(lastMissail)
		{
			InEnemyManager.enemymanager.MissaleStart();
		}
	}

}
