using UnityEngine;

public class UpSpeed : MonoBehaviour {
    UILabel label;
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		label.text = "Up Speed : " + TestGUI.test.upSpeed.ToString();
	}
}
