using UnityEngine;

public class IncreaseSpeed : MonoBehaviour {
    UILabel label;
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the current debug value from the TestGUI singleton.
		label.text = "Increase Speed : " + TestGUI.test.increaseSpeed.ToString();
	}
}
