/*
 * Drives an auto-running character: once enabled, a coroutine runs each frame to ramp forward
 * speed, handle jump input and landing, pick an animation state, apply gravity and move the
 * CharacterController. The field at is the shared state. CheckState and DiverJump set it from
 * input and ground contact, ArmorAnimationControll plays clips from it, and ArmorUpdate skips
 * movement in the item state. Ground contact comes from the previous frame's Move flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArmorMan : MonoBehaviour {
	private PlayerAnim			playeranim;
	private PlayerRoot			playerRoot;
	

	private CharacterController character;
	
	Vector3 moveDir = Vector3.zero; 
	public float moveSpeed = 1f;
	public float increaseSpeed = 0.06f;
	
	public float jumpHigh = 8f;
	public float minGravity = 0.5f;
	public float maxGravity = 5f;
	
	private bool _isJump = false;
	
	public float gravity = 12f;
	
	private CollisionFlags collisionflags;
	
	
	
	public tk2dSpriteAnimator[] effectAnim;
	
	public enum animType
	{
		upanim = 0,
		down,
		underanim,
		run,
		die,
		item,
	}
	
	public animType at = animType.down;
	
	public GameObject DownEffect;
   void Awake ()
   {
		this.enabled = false;
   }
   
   // Use this for initialization
   void Start () {
		if( playerRoot == null )
		{
			playerRoot = GetComponent<PlayerRoot>();
		}
		
		if( character == null )
		{
			character = GetComponent<CharacterController>();
		}

		if(playeranim == null)
		{
			playeranim = GetComponent<PlayerAnim>();
		}
   }
   
   void OnEnable ()
   {
		foreach( tk2dSpriteAnimator anim in effectAnim )
		{
			anim.Stop();
			if( anim.gameObject.activeSelf == true )
				anim.gameObject.SetActive(false);
		}
		StartCoroutine ("JumpStateMachine");
   }
   
   IEnumerator JumpStateMachine ()
   {
		// The one-frame wait lets Start cache character and playeranim before ArmorUpdate first
		// uses them.
		yield return null;
		while( true )
		{
			ArmorUpdate();
			yield return null;
		}
	}
    
	void ArmorUpdate ()
	{
		ArmorMove ();		
		
		CheckState ();
		
		ArmorAnimationControll ();
		
		
		
        // While jump is held, rising slows at full gravity, then falling uses 70 percent gravity
        // capped at minGravity, giving a glide. With gravity 12 and jumpHigh 8, the rise lasts
        // about 0.67 seconds and the glide falls at most 0.5 units per second.
        if (_isJump) 
		{
			if(moveDir.y > 0.0f )
			{
				moveDir.y -= gravity * Time.deltaTime;
			}
			else
			{	
				moveDir.y -= gravity * 0.7f * Time.deltaTime;
			
				at = animType.down;
			
				if(moveDir.y < -minGravity )
				{
					moveDir.y = -minGravity;
				}
			}
            
        } 
		else 
		{
			// Without jump held, fall speed is capped at maxGravity.
			moveDir.y -= gravity * Time.deltaTime;
            
			if(moveDir.y < -maxGravity)
			{
				moveDir.y = -maxGravity;	
			}
        }
		
		// In the item state the character stays put and collisionflags keeps its last value.
		if( at != animType.item)
		{
			collisionflags = character.Move(moveDir * Time.deltaTime);
		}
	}

	void ArmorMove ()
	{
		// Speed grows by increaseSpeed per second until 12, so from 1 at 0.06 it takes about 183
		// seconds, and the last frame may step slightly past 12.
		if( moveSpeed < 12.0f)
		{
			float speed = Time.deltaTime * increaseSpeed;
		
			playeranim.ArmorAnim[playeranim.armor_Run.name].speed += Time.deltaTime * 0.001f;
		
			this.moveSpeed += speed;				
		}
		
		moveDir.x = moveSpeed;
	}
    
	void ArmorAnimationControll ()
	{
		if( at == animType.die )
		{
			return ;
		}

		switch( at )
		{
		case animType.down :
			playeranim.ArmorAnim.Play(playeranim.armor_Down.name);
			break;
		case animType.run :
			playeranim.ArmorAnim.CrossFade(playeranim.armor_Run.name);
			break;
		case animType.underanim :
			// The landing clip plays until 90 percent done, then the camera is asked to shake and
			// the state returns to run.
			if (playeranim.ArmorAnim[playeranim.armor_Under.name].normalizedTime > 0.9f) 
			{
				Camera.main.SendMessage("SetOptionFreq", 1, SendMessageOptions.DontRequireReceiver);
				Camera.main.SendMessage ("SetShake", 0.2f, SendMessageOptions.DontRequireReceiver);
				at = animType.run;
			}
			else
			{
				playeranim.ArmorAnim.Play(playeranim.armor_Under.name);
			}
			break;
		case animType.upanim :
			playeranim.ArmorAnim.Play(playeranim.armor_Upanim.name);
			break;
		}
	}
 
	void CheckState()
	{
		if( at == animType.die )
		{
			return ;
		}
		
		// Landing spawns DownEffect as a child at the first effect animator's position, so
		// effectAnim must not be empty.
		if( at == animType.down || at == animType.upanim )
		{
			if( IsGrounded() )
			{
				GameObject go = (GameObject)Instantiate(DownEffect, effectAnim[0].transform.position, DownEffect.transform.rotation);
				go.transform.parent = transform;
				at = animType.underanim;
				
				_isJump = false;
			}
		}
		
		DiverJump();
	}
	
	void DiverJump ()
	{
		if( IsGrounded() )
		{
			
        	// A grounded press launches with jumpHigh; an airborne press only sets _isJump,
        	// turning the fall into a glide.
        	if ( Input.GetButtonDown ("Jump") ) 
			{
	            moveDir.y = jumpHigh;
	            _isJump = true;	
				at = animType.upanim;
				
				foreach( tk2dSpriteAnimator anim in effectAnim )
				{
					if( anim.gameObject.activeSelf == false )
						anim.gameObject.SetActive(true);
					anim.Play();
				}
        	}
		}
		else
		{
			if ( Input.GetButtonDown ("Jump") ) 
			{
	            _isJump = true;
				foreach( tk2dSpriteAnimator anim in effectAnim )
				{
					if( anim.gameObject.activeSelf == false )
						anim.gameObject.SetActive(true);
					anim.Play();
				}
			}
		}
		
		
		if( Input.GetButtonUp ("Jump"))
		{
			_isJump = false;
			foreach( tk2dSpriteAnimator anim in effectAnim )
			{
				anim.Stop();
				if( anim.gameObject.activeSelf == true )
					anim.gameObject.SetActive(false);
			}
		}
	}
	
	bool IsGrounded ()
	{
		return (collisionflags & CollisionFlags.Below) != 0;
	}
	
	bool IsUpGrounded ()
	{
		return (collisionflags & CollisionFlags.Above) != 0;
	}

	void DiePlayer()
	{
		// Acts only while enabled; the string-started loop can be stopped by name.
		if( this.enabled == true )
		{
			this.StopCoroutine ("JumpStateMachine");
			this.SendMessage("ArmorDie",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	void BossDie()
	{
		this.StopCoroutine ("JumpStateMachine");
	}
}
