/*
 * Controls the seabob item form: disabled in Awake until PlayerRoot enables it, it then runs a
 * per-frame loop that ramps forward speed toward 12, handles Jump, applies gravity and moves the
 * CharacterController. A jump holds a fixed upward speed for up to jumpCoolTime seconds or until
 * Jump is released, then the seabob falls until it touches ground.
 */
using UnityEngine;
using System.Collections;

public class Seabob : MonoBehaviour {
	
	public enum animType{jump = 0,down,run,die}
	public animType at = animType.down; //애니메이션 상태....
	
	private PlayerAnim playeranim;
	private PlayerRoot playerRoot;

	private CharacterController character;
	private Vector3 moveDir = Vector3.zero;
	
	public float moveSpeed = 1.0f;

	public float increaseSpeed = 0.06f;
	public float jumpHigh = 1;
	public float maxGravity = 5;
	public float gravity = 12;
	
	private bool _isJump; //땅에 닿았는지 안닿았는지...	
	private float tempJumpCoolTime = 0;//점프간격
	public float jumpCoolTime = 2; //점프쿨타임

	void Awake()
	{
		// Starts off so the loop in OnEnable begins only when PlayerRoot switches to this form.
		enabled = false;		
	}
	void Start () {

		if(playerRoot==null){
			playerRoot= GetComponent<PlayerRoot>();
		}
		if (character == null) {
			character = GetComponent<CharacterController>();
		}
		if(playeranim==null){
			playeranim = GetComponent<PlayerAnim>();
		}
	
	}
	void OnEnable(){
		
		StartCoroutine("JumpStateMachine");	
		
	}
    IEnumerator JumpStateMachine () {
	
	    yield return null;
     
		while(true){
		yield return null;
		SeabobUpdate();
  	  }
	}
	
	void SeabobUpdate()
	{
		SeabobMove();
		CheckState();
		
		ArmorAnimationControll();
		
		// Gravity applies after a jump sets moveDir.y, so with jumpHigh 1, gravity 12 and a
		// 0.02-second frame the seabob rises at 0.76.
		moveDir.y -= gravity * Time.deltaTime;
   	    if (moveDir.y < -maxGravity){//떨어지는 속도 최대치
			moveDir.y = -maxGravity;
		}
			
		collisionflags = character.Move (moveDir * Time.deltaTime);
	}
	
	void SeabobMove()
	{
		if(moveSpeed < 12){
			float increase = Time.deltaTime * increaseSpeed;	
			playeranim.seaAnim[playeranim.sea_Run.name].speed += Time.deltaTime * 0.001f;
			moveSpeed += increase;			
		}
		
		moveDir.x = moveSpeed;
	}
	
	void ArmorAnimationControll()
	{
		if(at == animType.die){
			return;
		}
		switch(at){
		case(animType.down):
			
			if(IsGrounded()){
				at = animType.run;
				playeranim.seaAnim.Play(playeranim.sea_Run.name);	
				_isJump = false;
			}
			break;
		case (animType.run):

			break;

		case (animType.jump):
			if(!_isJump){
				tempJumpCoolTime += Time.deltaTime;
				moveDir.y = jumpHigh;
				// With the default 2, a held jump lasts about two seconds before switching to
				// falling.
				if(tempJumpCoolTime > jumpCoolTime){
					at = animType.down;
					tempJumpCoolTime = 0;
					_isJump = true;
				}
			}
			break;
		}
		
	}	
	void CheckState()
	{
		if(at == animType.die){
			return;
		}
		DiverJump();
	}
	
	void DiverJump()
	{

		if(Input.GetButtonDown("Jump")){
			// A jump can only start from running, so none can begin while in the air.
			if(at == animType.run){
				at = animType.jump;
			}
		}
		
		if(Input.GetButtonUp("Jump")){
			at = animType.down;
			tempJumpCoolTime = 0;
			_isJump = true;
		}
	}
	
	bool IsGrounded (){
		
    	return (collisionflags & CollisionFlags.Below) != 0;
  	}
	bool IsUpGrounded (){
		
    	return (collisionflags & CollisionFlags.Above) != 0;
	}
	CollisionFlags collisionflags ; 
	
	void DiePlayer()
	{
		// Hands the death to PlayerRoot through SeaDie, which disables this form and restores the
		// diver.
		if(enabled){
			StopCoroutine("JumpStateMachine");
			SendMessage("SeaDie",SendMessageOptions.DontRequireReceiver);
		}
	}

	void BossDie()
	{
		StopCoroutine("JumpStateMachine");
	}
}
