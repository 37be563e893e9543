using UnityEngine;

public class HeartNum : MonoBehaviour {
	UILabel label;
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		label.text = InApp.m_Instance.life.ToString() ;
	}

	void HeartClick()
	{
		// The reset happens only when a life could be spent.
		if(InApp.m_Instance.Life(-1))
		{
			InEnemyManager.enemymanager.resetPlayer = true;
			InEnemyManager.enemymanager.ResetPlayer();
		}
	}
}
