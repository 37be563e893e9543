/*
 * On each enable, shows the first child again and picks one of five poses: 0, 45, -45 or 90
 * degrees about z, or 0 with a spin of 2 degrees per frame.
 */
using UnityEngine;

public class RandomEle : MonoBehaviour {
	public bool rot ;
	void OnEnable () {
		
		rot = false;
		if(!transform.GetChild(0).gameObject.activeSelf){
			transform.GetChild(0).gameObject.SetActive(true);
		}
		
		// Integer Random.Range excludes 5, so each of the five cases is equally likely.
		int tempRandom = Random.Range(0,5);
		
		switch(tempRandom){
		case 0:
			transform.localEulerAngles = new Vector3(0,0,0);
			break;
		case 1:
			transform.localEulerAngles = new Vector3(0,0,45);
			break;
		case 2:
			transform.localEulerAngles = new Vector3(0,0,-45);
			break;
		case 3:
			transform.localEulerAngles = new Vector3(0,0,90);
			break;		
		case 4:
			transform.localEulerAngles = new Vector3(0,0,0);
			rot = true;
			break;
		}
		
		
	
	}
	void Update()
	{
		if(rot){
			transform.Rotate(0,0,2);
		}
	}
}
