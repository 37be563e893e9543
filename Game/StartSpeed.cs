using UnityEngine;

public class StartSpeed : MonoBehaviour {
    UILabel label;
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		label.text = "Start Speed : " + TestGUI.test.startSpeed.ToString();   
	}
}
