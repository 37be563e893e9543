/*
 * Both Start and Update are empty, so this does nothing.
 */
using UnityEngine;

public class FootStep : MonoBehaviour {

	void Start () {
	}

	void Update () {
	
	}
}
