/*
 * Keeps its object alive across scene loads and does nothing else.
 */
using UnityEngine;

public class Uji : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(this);
	}
}
