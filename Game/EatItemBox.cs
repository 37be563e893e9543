using UnityEngine;

/// <summary>
/// The item box and the boss item: taking one turns the diver into a random form (0 to 4) and
/// arms that form's gun while a boss is on.
/// </summary>
public class EatItemBox : MonoBehaviour {
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			InEnemyManager.enemymanager.itemBoxOn = true;
			col.SendMessage("OnItem", Random.Range(0,5), SendMessageOptions.DontRequireReceiver);
			col.SendMessage("BossOn", SendMessageOptions.DontRequireReceiver);
			
			gameObject.SetActive(false);
		}
	}
}
