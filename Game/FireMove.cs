/*
 * Moves a spawned projectile along its local right axis at moveSpeed units per second and destroys
 * it 5 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class FireMove : MonoBehaviour {
	public GameObject effectObject;
	public AudioClip hitSound;
	public float moveSpeed = 12.5f;
	void Start () {
	StartCoroutine(DieFire());
	}
	
	IEnumerator DieFire() {
		yield return new WaitForSeconds(5f);
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {

		transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
	}

}
