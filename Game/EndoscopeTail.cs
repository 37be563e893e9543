/*
 * Detaches this object from its parent on the TailOn message.
 */
using UnityEngine;

public class EndoscopeTail : MonoBehaviour {

	void TailOn () {	
		transform.parent = null;
	}
}
