using UnityEngine;

public class AccSpeed : MonoBehaviour {
   UILabel label;
	
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();		
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame from the TestGUI singleton; that must exist before this label updates.
		label.text = "Acc Speed : " + TestGUI.test.accSpeed.ToString();
	}
}
