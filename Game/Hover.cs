/*
 * Drives a runner that switches between falling and rising on each Jump press. Forward speed rises
 * until it reaches about 8, and _isJump chooses whether moveDir.y speeds up downward or upward,
 * capped at maxGravity either way. Each press zeroes y, plays a click, tweens z rotation to 180 or
 * back to 0 over 0.2 seconds, toggles _isJump and attaches a touch effect to the player. Awake
 * disables the component, OnEnable starts the named coroutine, and DiePlayer or BossDie stop it.
 */
using UnityEngine;
using System.Collections;

public class Hover : MonoBehaviour {

	public enum animType {
		jump,
		down,
		run,
		die}
	;

	private PlayerAnim playeranim;
	private PlayerRoot playerRoot;
	private CharacterController character;
	private CollisionFlags collisionflags;
	public GameObject touchEffect;
	public AudioClip hoverClickSound;
	private bool _isJump;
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
		if (playeranim == null){
			playeranim = GetComponent<PlayerAnim>();
		}
			
	}
	
	void  OnEnable (){
		StartCoroutine("JumpStateMachine");
	}
	
	IEnumerator JumpStateMachine (){
		// The first yield delays the first update by one frame.
		yield return null;
		while(true) {

			HoverUpdate();
			yield return null;
		}
	}
	
	void  HoverUpdate (){
		HoverMove();
		
		CheckState();
		ArmorAnimationControll();
		// When _isJump is false, y falls toward -maxGravity; when it is true, y rises toward
		// +maxGravity.
		if (!_isJump)
		{
		
		moveDir.y -= gravity *Time.deltaTime;
		if (moveDir.y < -maxGravity) {
			moveDir.y = -maxGravity;
		}
		}else{
					
			moveDir.y += gravity *Time.deltaTime;
			if (moveDir.y > maxGravity) {
			moveDir.y = maxGravity;
			}
		}
		collisionflags = character.Move(moveDir * Time.deltaTime);
		
	}	
	void HoverMove() {
		if (moveSpeed < 8f) {
			float moveAdd = Time.deltaTime * increaseSpeed;
			// The run clip's playback speed rises slowly along with moveSpeed.
			playeranim.hover_boardAnim[playeranim.hover_Run.name].speed += Time.deltaTime * 0.001f;
			moveSpeed += moveAdd;
		}
		moveDir.x = moveSpeed;
	}
	
	void ArmorAnimationControll() {

		
		if (at == animType.die)
			return;
	
		// There is no jump case. Down waits for the down clip to pass 90%, then run plays the run
		// clip every frame.
		switch (at) {

			
		case animType.down :
			if (playeranim.hover_boardAnim[playeranim.hover_Down.name].normalizedTime > 0.9f) {
				at =animType.run;
			}
			break;
			case animType.run :
			playeranim.hover_boardAnim.Play(playeranim.hover_Run.name);		
			break;
		}
	}
	
	void CheckState () {
		if (at == animType.die)
			return;
	
			DiverJump ();
			
		}
	
	void DiverJump () {
		if (Input.GetButtonDown ("Jump")) {
			// Each press puts the state back to down, so the run clip waits on the down clip
			// again.
			at = animType.down;
			// Zeroing y starts the new direction from rest: with gravity 12 it takes about 0.42
			// seconds to reach the cap of 5.
			moveDir.y = 0;
			SoundManager.sm.audio.PlayOneShot(hoverClickSound,1);
			// The flag is read before the toggle below, so the first press turns z to 180 and the
			// next press turns it back to 0.
			if (!_isJump){
				iTween.RotateTo (this.gameObject, iTween.Hash ("z", 180, "time", 0.2f,
		                                                "easeType", "linear", "loopType", "none"));
			}else
			{
				iTween.RotateTo (this.gameObject, iTween.Hash ("z", 0, "time", 0.2f,
				                                               "easeType", "linear", "loopType", "none"));
			

			
				
			}
			_isJump = !_isJump;
			GameObject eftObject =  (GameObject) Instantiate(touchEffect, transform.position, touchEffect.transform.rotation);
			// Parenting the effect to the player makes it follow the player.
			eftObject.transform.parent = this.transform;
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
			// Death sets a fixed (0, 90, 0) orientation before the loop stops and HoverDie is
			// sent.
			transform.eulerAngles = new Vector3(0,90,0);
			StopCoroutine ("JumpStateMachine");
			
			SendMessage ("HoverDie", SendMessageOptions.DontRequireReceiver);

			
			
		}
		
		
	}
	void BossDie() {
		StopCoroutine ("JumpStateMachine");
	}
}
