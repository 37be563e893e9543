/*
 * Drives a runner whose forward speed rises until it reaches about 8, with clamped falling and a
 * jump on each Jump press. Awake disables the component, so the per-frame coroutine starts only
 * when something else enables it. Each frame the coroutine runs these steps in order: add forward
 * speed, read input, read the ground flags saved by the previous Move, pick an animation, apply
 * gravity, then move the CharacterController. DiePlayer and BossDie stop the coroutine by name,
 * and DiePlayer also sends BlowFishDie to sibling components.
 */
using UnityEngine;
using System.Collections;

public class BlowFish : MonoBehaviour {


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

	public	animType at = animType.down;
	private Vector3 moveDir = Vector3.zero;

	public float	moveSpeed = 1f;
	public float increaseSpeed = 0.06f;
	public float	jumpHigh = 3;
	public float	maxGravity = 5f;
	public float 	gravity = 12f;
	
	void  Awake (){
		// Disabling here keeps OnEnable from starting the loop at load.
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
		// Started by name so the string form of StopCoroutine in DiePlayer and BossDie can stop
		// it.
		StartCoroutine("JumpStateMachine");
	}
	
	IEnumerator JumpStateMachine (){
		yield return null;
		while(true) {

			BlowFishUpdate();
			yield return null;
		}
	}
	
	void  BlowFishUpdate (){
		BlowFishMove();
		
		CheckState();
		ArmorAnimationControll();
		// At 60 fps with gravity 12, this subtracts 0.2 per frame. The clamp holds the fall at
		// maxGravity, 5 units per second.
		moveDir.y -= gravity *Time.deltaTime;
		if (moveDir.y < -maxGravity) {
			moveDir.y = -maxGravity;
		}
		// The returned flags are what IsGrounded reads next frame, so the ground check lags one
		// Move behind.
		collisionflags = character.Move(moveDir * Time.deltaTime);
		
	}	
	void BlowFishMove() {
		// While under 8, speed grows by increaseSpeed per second: at 0.06 from 1 this takes about
		// 117 seconds, and the last step can carry it slightly past 8.
		if (moveSpeed < 8f) {
			float moveAdd = Time.deltaTime * increaseSpeed;
			playeranim.blowfishAnim[playeranim.blowfish_Run.name].speed += Time.deltaTime * 0.001f;
			moveSpeed += moveAdd;
		}
		moveDir.x = moveSpeed;
	}
	
	void ArmorAnimationControll() {

		if (at == animType.die)
			return;
	
		switch (at) {
		case animType.jump :
			// The jump state holds until its clip passes 90%, then hands over to down. Down plays
			// the land clip until CheckState sees ground.
			if (playeranim.blowfishAnim[playeranim.blowfish_jump.name].normalizedTime > 0.9f) {
				at = animType.down;
			}
			break;
			
		case animType.down :
			playeranim.blowfishAnim.Play(playeranim.blowfish_land.name);
			break;
			
		case animType.run :
			playeranim.blowfishAnim.CrossFade(playeranim.blowfish_Run.name);	
			break;
		}
	}
	
	void CheckState () {
		if (at == animType.die)
			return;
	
			// Landing is accepted only from the down state, so a jump in progress stays a jump
			// until its clip nears its end.
			if (at == animType.down && IsGrounded ()) {
				at = animType.run;			
			}
		
			DiverJump ();
			
		}
	
	void DiverJump () {
		// No ground check is made, so a press works in any state except die.
		if (Input.GetButtonDown ("Jump")) {
			// Assigning y replaces any fall speed, so every jump starts at jumpHigh.
			moveDir.y = jumpHigh;
			at = animType.jump;
			playeranim.blowfishAnim.Play(playeranim.blowfish_jump.name);
			Instantiate(touchEffect, transform.position, touchEffect.transform.rotation);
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
			StopCoroutine ("JumpStateMachine");
			SendMessage ("BlowFishDie", SendMessageOptions.DontRequireReceiver);
		}
		
		
	}
	void BossDie() {
		StopCoroutine ("JumpStateMachine");
	}
}
