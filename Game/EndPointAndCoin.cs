/*
 * Fills the end-of-run labels. Reading the score through Distance() also stops the distance
 * counter at that value.
 */
using UnityEngine;

public class EndPointAndCoin : MonoBehaviour {
	public GameObject distanceInfo;
	public UILabel coinlabel;
	// Use this for initialization
	void Start () {
		string end = distanceInfo.GetComponent<DistancePoint>().Distance();

		UILabel label = GetComponent<UILabel>();
		label.text = "POINT : " + end ;
		coinlabel.text = "COIN : " + InEnemyManager.enemymanager.coinCount ;
	}
}
