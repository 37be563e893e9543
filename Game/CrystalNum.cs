using UnityEngine;

public class CrystalNum : MonoBehaviour {
	UILabel label;
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		label.text = InApp.m_Instance.doubleCoinCrystal.ToString() ;
	}

	void HeartClick()
	{
		// The reset happens only when a crystal could be spent.
		if(InApp.m_Instance.DoubleCoinCrystal(-1))
		{
			InEnemyManager.enemymanager.resetPlayer = true;
			InEnemyManager.enemymanager.ResetPlayer();
		}
	}
}
