/*
 * Calls InEnemyManager's EleStart when sent LastMi and logs it.
 */
using UnityEngine;

public class LastCoin : MonoBehaviour {

	void LastMi () {
		InEnemyManager.enemymanager.EleStart();
		print("last coin");
	
	}
	

}
