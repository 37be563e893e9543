/*
 * Drives the default diver through a coroutine loop started in OnEnable. Each frame advances
 * forward speed, reads Jump to switch between rising and falling, resolves landings and ceiling
 * hits from the CharacterController's collision flags, then moves the controller. The state field
 * at is shared by input, physics and animation, so the call order in DiverUpdate matters. Death
 * slows time and hands off to InEnemyManager; PlayerReset revives the diver, and StopPlayer pauses
 * it and disables this component while an item form takes over.
 */
using UnityEngine;
using System.Collections;

public class PlayerJump : MonoBehaviour {
	public enum animType{ upanim = 0,down,underanim,run,uphit,die,item};
	public animType at = animType.run; //애니메이션 상태....

	public enum jumpState{basicJump = 0}; //움직임 상태...
	
	private PlayerAnim playeranim;
	private PlayerRoot playerRoot;
	public jumpState jumpType;
	
	private CharacterController character;
	private Vector3 moveDir = Vector3.zero;	
	
	public float moveSpeed = 1.0f;
	public float upSpeed = 2.0f;
	public float accel_ = 0.02f;
	/// <summary>
	/// Growth factor for rising speed; reset to 1 on each press and release of Jump.
	/// </summary>
	private float accel = 1.0f;
	public float koksung = 0.5f;
	
	public float increaseSpeed = 0.06f;
	public float maxGravity = 5;
	public float gravity = 12;
	private bool _isJump;
	

	public	GameObject particleBubble;
	public	GameObject particleBublefire;

	public bool uphit = false;

	public GameObject changeBackEffectAnim;
	public GameObject resetEffectAnim;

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
		
		particleBubble.particleSystem.enableEmission=false;
		particleBublefire.SetActive(false);
	
	}
	void OnEnable(){
		
		particleBubble.particleSystem.enableEmission=false;
		particleBublefire.SetActive(false);
		
		// Started by string name so JumpStateMachineStop can stop it by the same name; re-enabling
		// the component restarts the loop.
		StartCoroutine("JumpStateMachine");	
		
	}
	IEnumerator JumpStateMachine () {
	
	    yield return null;
     
		while(true){
		yield return null;
		DiverUpdate();
  	  }
	}


	void DiverUpdate()
	{
		Move();	
		CheckState();
		AnimationControll();		
	
		if (at == animType.down){
			// With gravity 12, falling speed reaches the default cap of 5 after about 0.42
			// seconds.
			moveDir.y -= Time.deltaTime * gravity;
   	    	if (moveDir.y < -maxGravity){//떨어지는 속도 최대치
				moveDir.y = -maxGravity;
			}
			
		}else if(at ==animType.die){
			// Subtracting the negative adds accel_, so the downward speed upSpeed*accel grows
			// every frame while forward speed drops 0.1 per frame until it reaches zero.
			accel -= -accel_;
			moveDir.y = -upSpeed*accel;
			
			moveSpeed -= 0.1f;
			if(moveSpeed<0){
				moveSpeed = 0;				
			}
		}
			
		// In the item state the controller is not moved, so the diver stays put while StopPlayer
		// runs.
		if(at != animType.item){
				collisionflags = character.Move (moveDir * Time.deltaTime);
		}
		
	}
	void Move()
	{
		// Forward speed grows by increaseSpeed per second until it passes 6; at 0.06 that takes
		// about 83 seconds from 1.
		if(moveSpeed <= 6){
			float increase = Time.deltaTime * increaseSpeed;	
			playeranim.diverAnim[playeranim.diver_Run.name].speed += Time.deltaTime * 0.001f;
			moveSpeed += increase;			
		}
		
		moveDir.x = moveSpeed;
	}
	void CheckState()
	{
		if(at == animType.die){
			return;
		}
		DiverJump();
		if(at == animType.upanim){
			_isJump = true;
			// Rising speed grows by accel per second, capped at 5, and accel grows by accel_ each
			// frame, so with 0.02 it is 1.2 after ten frames.
			moveDir.y += Time.deltaTime * accel;
			if(moveDir.y > 5){
				moveDir.y = 5;			
			}
			accel += accel_;
		}
		// _isJump is never reset, so after the first jump these checks depend only on the state
		// and collisions.
		if(at == animType.down && _isJump &&  IsGrounded()){
			at = animType.underanim;	
		}
		if(at == animType.uphit&&_isJump &&  !IsUpGrounded()){
			at = animType.upanim;			
		}
		// A ceiling hit while rising only sets the uphit flag; the Jump release reads it.
		if(at == animType.upanim&&_isJump &&  IsUpGrounded()){			
			UpHit();
			
		}
		if(at == animType.down&& IsUpGrounded()&& moveDir.y >0){
			
			uphit = false;
			moveDir.y = 0;
		}
	}
	
	void DiverJump(){		
		
		if(Input.GetButtonDown("Jump")){

			uphit = false;
			accel = 1;
			particleBubble.particleSystem.enableEmission=true;
			particleBublefire.SetActive(true);
			at = animType.upanim;
	
			// koksung is the least upward speed a press gives, so a tap lifts the diver at once
			// even while falling.
			if(moveDir.y < koksung){
				moveDir.y = koksung;
			}
			playeranim.diverAnim.Play(playeranim.diver_Upanim.name);
			
		}

		if(Input.GetButtonUp("Jump")){
			particleBubble.particleSystem.enableEmission=false;
			particleBublefire.SetActive(false);
		
			if(uphit){
				
				uphit = false;
				// After a ceiling hit, releasing gives a small downward speed so the diver moves
				// away from the ceiling.
				moveDir.y = -0.5f;
			}
			at = animType.down;
			accel = 1;
		}
	}
	void AnimationControll()
	{
		if(at == animType.die){
			return;
		}
		switch(at){
		case(animType.down):	
			break;
		case (animType.run) :
			playeranim.diverAnim.CrossFade(playeranim.diver_Run.name);
			break;

				
		case (animType.underanim):
			// Holds vertical speed at 0 while the landing clip plays, and returns to running once
			// it is 90 percent done.
			if(playeranim.diverAnim[playeranim.diver_UnderAnim.name].normalizedTime > 0.9f){	
				at = animType.run;
			}else{				
				playeranim.diverAnim.Play(playeranim.diver_UnderAnim.name);
				moveDir.y = 0;
			}
			break;

		case (animType.uphit):
			playeranim.diverAnim.Play(playeranim.diver_UpHit.name);
			break;
		}
		
	}		
	void DiePlayer()
	{
		if(!enabled){
			return;
		}
		at = animType.die;
		playeranim.diverAnim.Play(playeranim.diver_Die.name);
		StartCoroutine("TestGUIOn");
		particleBubble.particleSystem.enableEmission=false;
		particleBublefire.SetActive(false);
		
	}

	void BossDie1()
	{
		at = animType.die;
		playeranim.diverAnim.Play(playeranim.diver_Die.name);
		StartCoroutine("TestGUIOn");
		particleBubble.particleSystem.enableEmission=false;
		particleBublefire.SetActive(false);
		
	}
	void JumpState() //움직이는 타입....
	{
			DiverJump();
	}
	
	
		
	public void PlayerReset(){	
		
		// Cancels a pending death so InEnemyManager.DiePlayer is not called after revival.
		StopCoroutine("TestGUIOn");
		Time.timeScale = 1;
		
		GameObject[] temp =GameObject.FindGameObjectsWithTag("enemy");
		foreach(GameObject now in temp){
			now.SendMessage("LastMi",SendMessageOptions.DontRequireReceiver);
			now.SetActive(false);
		}
		
		playeranim.diverAnim.CrossFade(playeranim.diver_Run.name);

		GameObject resetEffect =(GameObject) Instantiate(resetEffectAnim);
		resetEffect.transform.parent = transform;
		resetEffect.transform.localPosition = new Vector3(0,1,0);
		tk2dSpriteAnimator animator = resetEffect.GetComponent<tk2dSpriteAnimator>();
		animator.Play();
		// EndAnim runs when the reset effect finishes, returning to run at speed 4 and removing
		// the effect.
		animator.AnimationCompleted = EndAnim;
		
		InEnemyManager.enemymanager.resetUI.SetActive(false);
		InEnemyManager.enemymanager.resetPlayer =false;
		
		if(InEnemyManager.enemymanager.bossOn)
		{
			// Integer Random.Range excludes 5, so one of the five item forms 0 to 4 is picked for
			// PlayerRoot.OnItem.
			int itemNum = Random.Range(0,5);
        	SendMessage("OnItem",itemNum,SendMessageOptions.DontRequireReceiver);
        	SendMessage("BossOn",SendMessageOptions.DontRequireReceiver);
		}
		
		
	}

	IEnumerator TestGUIOn()
	{
		
		Time.timeScale = 0.2f;
		InEnemyManager.enemymanager.resetUI.SetActive(true);
		
		// WaitForSeconds uses scaled time, so at a time scale of 0.2 this wait lasts about five
		// real seconds.
		yield return new WaitForSeconds(1);
		
		Time.timeScale = 1;
		InEnemyManager.enemymanager.resetUI.SetActive(false);
		
		InEnemyManager.enemymanager.DiePlayer();
	}
	
	
	void EndAnim(tk2dSpriteAnimator ani,tk2dSpriteAnimationClip clip)
	{
		at = animType.run;
		moveSpeed = 4;
		Destroy(ani.gameObject);
	}
	bool IsGrounded (){
		
    	// Flags come from the last character.Move call, so they describe the previous frame's
    	// movement.
    	return (collisionflags & CollisionFlags.Below) != 0;
  	}
	bool IsUpGrounded (){
		
    	return (collisionflags & CollisionFlags.Above) != 0;
	}
	CollisionFlags collisionflags ; 
	/// <summary>
	/// Reached via SendMessage from PlayerRoot.OnItem; stops the loop, shows an effect in front of
	/// the camera, waits the given time, then leaves the diver falling and disables this component.
	/// </summary>
	IEnumerator StopPlayer(float time)
	{
		yield return null;

		JumpStateMachineStop();
		GameObject effect = (GameObject)Instantiate(changeBackEffectAnim);
		effect.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,16);
		at = animType.item  ;

		yield return new WaitForSeconds(time);
		
		Destroy(effect);
		
		at = animType.down;
		enabled = false;

	}
	
	public void JumpStateMachineStop()
	{		
		StopCoroutine("JumpStateMachine");
	}
	public void UpHit()
	{
		uphit = true;
	}
}
