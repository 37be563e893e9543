/*
 * Switches the player between the default diver controller and five item forms, each a separate
 * component on the same object. OnItem records the form, sends StopPlayer so PlayerJump pauses for
 * 1.6 seconds and then disables itself, and starts a coroutine that enables the form's controller
 * after the same 1.6 seconds. When a form reports its death, the matching handler disables it,
 * reverts to diver and re-enables PlayerJump one second later.
 */
using UnityEngine;
using System.Collections;

public class PlayerRoot : MonoBehaviour {

	public enum itemType{diver = 0,armor,blowfish,endoscops,hover,seabob}
	public itemType it ;
	
	private PlayerJump _playerjump;
	private ArmorMan _armorman;
	private BlowFish _blowfish;
	private Endoscops _endoscops;
	private Hover _hover;
	private Seabob _seabob;
	
	public PlayerFire _armormanFire;
	public PlayerFire _blowfishFire;
	public PlayerFire _endosFire;
	public PlayerFire _hoverFire;
	public PlayerFire _seabobFire;
	
	public GameObject vacuum;
	public GameObject vacuumB;

	void Awake () {
	
		// The form starts as diver; later switches rely on these cached components.
		it = itemType.diver;
		
		_playerjump = GetComponent<PlayerJump>();
		_armorman = GetComponent<ArmorMan>();
		_blowfish = GetComponent<BlowFish>();
		_endoscops = GetComponent<Endoscops>();
		_hover = GetComponent<Hover>();
		_seabob = GetComponent<Seabob>();
		
	}
	void Start()
	{
	// Uses at most one vacuum per run, preferring the big one, and spends it by passing -1.
	if(InApp.m_Instance.vacuuBig > 0){
			InApp.m_Instance.VacuumBig(-1);
			vacuumB.SetActive(true);
		}else if(InApp.m_Instance.vacuumSmall > 0){
			InApp.m_Instance.VacuumSmall(-1);
			vacuum.SetActive(true);
		}else{
			vacuum.SetActive(false);
			vacuumB.SetActive(false);
		}
	}
	
	void OnItem(int itemNum)
	{
		// Only 0 to 4 select a form; any other number changes nothing.
		switch(itemNum){
		case 0:
			it = itemType.armor;
			
			SendMessage("StopPlayer",1.6f,SendMessageOptions.DontRequireReceiver);
			StartCoroutine("ArmorStart");
		break;
		
		case 1:
			it = itemType.blowfish;
			SendMessage("StopPlayer",1.6f,SendMessageOptions.DontRequireReceiver);
			StartCoroutine("BlowFishStart");
			
			
		break;
		
		case 2:
			it = itemType.endoscops;
			SendMessage("StopPlayer",1.6f,SendMessageOptions.DontRequireReceiver);
			StartCoroutine("EndoscopsStart");
		break;
		
		case 3:
			it = itemType.hover;
			SendMessage("StopPlayer",1.6f,SendMessageOptions.DontRequireReceiver);
			StartCoroutine("HoverStart");
		break;
		
		case 4:
			it = itemType.seabob;
			SendMessage("StopPlayer",1.6f,SendMessageOptions.DontRequireReceiver);
			StartCoroutine("SeabobStart");
		break;
		
		default:
						
		break;
		}
	}
	IEnumerator ArmorStart()
	{
		// One frame plus 1.6 seconds mirrors StopPlayer's own first-frame yield and 1.6-second
		// wait, so the form starts as the diver's pause ends.
		yield return null;
		yield return new WaitForSeconds(1.6f);

		_armorman.enabled = true ;
	}
	IEnumerator BlowFishStart()
	{
		yield return null;
		yield return new WaitForSeconds(1.6f);
		_blowfish.enabled = true ;
	}
	
	IEnumerator EndoscopsStart()
	{
		yield return null;
		yield return new WaitForSeconds(1.6f);
		_endoscops.enabled = true ;
	}
	
	IEnumerator HoverStart()
	{
		yield return null;
		yield return new WaitForSeconds(1.6f);
		_hover.enabled = true ;
	}
	
	IEnumerator SeabobStart()
	{
		yield return null;
		yield return new WaitForSeconds(1.6f);
		_seabob.enabled = true ;
	}
	
	void ArmorDie()
	{
		it = itemType.diver;
		StartCoroutine("PlayerReStart");
		_armorman.enabled = false;
	}
	void BlowFishDie()
	{
		it = itemType.diver;
		StartCoroutine("PlayerReStart");
		_blowfish.enabled = false;
	}
	void EndoscopsDie()
	{
		it = itemType.diver;
		StartCoroutine("PlayerReStart");
		_endoscops.enabled = false;
	}
	void HoverDie()
	{
		it = itemType.diver;
		StartCoroutine("PlayerReStart");
		_hover.enabled = false;
	}
	void SeaDie()
	{
		it = itemType.diver;
		StartCoroutine("PlayerReStart");
		_seabob.enabled = false;
	}
	
	
	IEnumerator PlayerReStart()
	{
		// Re-enabling PlayerJump runs its OnEnable, which restarts its movement loop.
		yield return new WaitForSeconds(1);
		_playerjump.enabled = true;
		
	}
	
	public void BossOn()
	{
		// Turns the current form's fire component on or off to match bossOn; diver has no case, so
		// nothing changes in that form.
		switch(it){
			    case itemType.armor: 
			        _armormanFire.enabled = InEnemyManager.enemymanager.bossOn;
			        break; 
			    case itemType.blowfish: 
			        _blowfishFire.enabled = InEnemyManager.enemymanager.bossOn; 
			        break; 
			    case itemType.endoscops: 
			        _endosFire.enabled = InEnemyManager.enemymanager.bossOn;
			        break;
			    case itemType.hover:
					_hoverFire.enabled = InEnemyManager.enemymanager.bossOn;
			        break;
			    case itemType.seabob:
			        _seabobFire.enabled = InEnemyManager.enemymanager.bossOn;
			        break; 
			}
		
	}
}
