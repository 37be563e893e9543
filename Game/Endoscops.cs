/*
 * Drives a runner whose forward speed rises until it reaches about 8, while the Jump button
 * chooses the vertical direction. When Jump is released, y speeds up upward to maxGravity; while
 * it is held, y speeds up downward to -maxGravity and endorObject spins twice as fast. Awake
 * disables the component, OnEnable starts the named per-frame coroutine, and DiePlayer or BossDie
 * stop it; DiePlayer also stops iTween tweens and sends EndoscopsDie.
 */
using UnityEngine;
using System.Collections;

public class Endoscops : MonoBehaviour {

	public enum animType {
		jump,
		down,
		run,
		die}
	;
	private PlayerRoot playerRoot;
	private CharacterController character;
	private bool _isJump;
	public GameObject endorObject;
	private CollisionFlags collisionflags;
	public	animType at = animType.down;
	private Vector3 moveDir = Vector3.zero;

	public float	moveSpeed = 1f;
	public float increaseSpeed = 0.06f;
	public float	maxGravity = 5f;
	public float 	gravity = 12f;
	
	void  Awake (){
		enabled = false;
	}
	
	void  Start (){
		
		if (playerRoot == null) {	
			playerRoot = GetComponent<PlayerRoot> ();
		}
		if (character == null) {
			character = GetComponent<CharacterController> ();
		}

			
	}
	
	void  OnEnable (){
		StartCoroutine("JumpStateMachine");
	}
	
	IEnumerator JumpStateMachine (){
		// The first yield delays the first update by one frame.
		yield return null;
		while(true) {

			EndosUpdate();
			yield return null;
		}
	}
	
	void  EndosUpdate (){
		EndosMove();
		
		CheckState();
		EndosAnimationControll();
		if (!_isJump)
		{
			// The rotation is applied per frame: 2.5 degrees at 60 fps is 150 degrees per second,
			// and 5 degrees while Jump is held.
			endorObject.transform.Rotate(2.5f,0,0);
			// With gravity 12, y climbs from 0 to the cap of 5 in about 0.42 seconds.
			moveDir.y += gravity *Time.deltaTime;
			if (moveDir.y > maxGravity) {
			moveDir.y = maxGravity;
			}
		}else{
			endorObject.transform.Rotate(5f,0,0);
			
			moveDir.y -= gravity *Time.deltaTime;
			if (moveDir.y < -maxGravity) {
			moveDir.y = -maxGravity;
			}
		}

		// The flags are stored but not read in this form.
		collisionflags = character.Move(moveDir * Time.deltaTime);
		
	}	
	void EndosMove() {
		if (moveSpeed < 8f) {
			float moveAdd = Time.deltaTime * increaseSpeed;
			moveSpeed += moveAdd;
		}
		moveDir.x = moveSpeed;
	}
	
	void EndosAnimationControll() {
	
		if (at == animType.die)
			return;
	
	}
	
	void CheckState () {
		if (at == animType.die)
			return;
	
			
			DiverJump ();
			
		}
	
	void DiverJump () {
		// Pressing or releasing Jump sets y to plus or minus 0.2, so the new direction starts at
		// once instead of first slowing the old speed.
		if (Input.GetButtonDown ("Jump")) {
			_isJump = true;
			moveDir.y = 0.2f;


			}
	if (Input.GetButtonUp ("Jump")) {
			moveDir.y = -0.2f;
			_isJump = false;
			}
	}
	
	bool IsGrounded () {
		return (collisionflags & CollisionFlags.Below) != 0;
	}
	
	bool IsUpGrounded () {
		return (collisionflags & CollisionFlags.Above) != 0;
	}
	
	void DiePlayer () {
		
		if (enabled) {
			// Tweens on this object are stopped before the death hand-off.
			iTween.Stop (gameObject);
			StopCoroutine ("JumpStateMachine");
			SendMessage ("EndoscopsDie", SendMessageOptions.DontRequireReceiver);
			
			
		}
		
		
	}
	void BossDie() {
		StopCoroutine ("JumpStateMachine");
	}
}
