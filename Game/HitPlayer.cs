/*
 * Handles trigger contacts: an enemy sends BossDie during a boss fight and DiePlayer otherwise,
 * and a coin is notified and hidden.
 */
using UnityEngine;

public class HitPlayer : MonoBehaviour {
	public GameObject effect;

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "enemy") {
			if (InEnemyManager.enemymanager.bossOn) {
				SendMessage("BossDie", SendMessageOptions.DontRequireReceiver);
				// The enemy's collider is disabled so the same enemy cannot trigger again.
				col.collider.enabled = false;
			}else {
			
				SendMessage ("DiePlayer", SendMessageOptions.DontRequireReceiver);
				col.collider.enabled = false;

				// When the item box is on, the hit also spawns an effect, restarts the item box,
				// and notifies and deactivates every object tagged enemy.
				if (InEnemyManager.enemymanager.itemBoxOn==true) {
					Instantiate (effect, transform.position, effect.transform.rotation);
					InEnemyManager.enemymanager.itemBoxOn = false;
					InEnemyManager.enemymanager.ItemBoxStart ();
					GameObject[] enemyObject = GameObject.FindGameObjectsWithTag ("enemy");
					
					foreach (GameObject enemys in enemyObject) {			
						enemys.SendMessage ("LastMi", SendMessageOptions.DontRequireReceiver);
						enemys.SetActive (false);
					}
				}
			}
		}
		
		if (col.tag =="coin") {
			col.SendMessage ("LastMi", SendMessageOptions.DontRequireReceiver);
			col.gameObject.SetActive (false);
		}
	}
}
