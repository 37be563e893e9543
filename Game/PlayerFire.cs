/*
 * While the boss flag stays set, spawns fireObject at this position every 0.1 seconds after a
 * 1-second delay, then disables itself.
 */
using UnityEngine;
using System.Collections;

public class PlayerFire : MonoBehaviour {
	public GameObject fireObject;
	void OnEnable () {
	StartCoroutine("Fire");

	}
	
	IEnumerator Fire () {
	yield return new WaitForSeconds(1);
		while (InEnemyManager.enemymanager.bossOn == true) {
			Instantiate(fireObject, transform.position, fireObject.transform.rotation);
			yield return new WaitForSeconds(0.1f);
		}
		// Disabling lets a later enable restart Fire through OnEnable.
		enabled = false;
	}
}
