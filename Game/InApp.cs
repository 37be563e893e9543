/*
 * Persistent store of owned item counts, each mirrored in PlayerPrefs under its own key and loaded
 * in Start, where a never-saved key reads as 0. Instance falls back to a scene search when the
 * static reference is not set.
 */
using UnityEngine;

public class InApp : MonoBehaviour 
{
	public static InApp m_Instance = null;
	
	public int megabooster;
	public int vacuumSmall;
	public int vacuuBig;
	public int doubleCoinCrystal;
	public int life;
	
	void Awake () 
	{
		DontDestroyOnLoad(this);
		m_Instance = this;	
	}
	
	void Start () 
	{
		megabooster = PlayerPrefs.GetInt("megabooster");
		vacuumSmall = PlayerPrefs.GetInt("vacuumSmall");
		// The vacuuBig field is saved and loaded under the key "vacuumBig".
		vacuuBig = PlayerPrefs.GetInt("vacuumBig");
		doubleCoinCrystal = PlayerPrefs.GetInt("doubleCoinCrystal");
		life = PlayerPrefs.GetInt("life");
	}
	
	/// <summary>
	/// Positive num adds; negative num subtracts only while the count is above zero; zero returns
	/// false and changes nothing. The check is on the current count, not the result, so a count of
	/// 1 with num -3 becomes -2.
	/// </summary>
	public bool MegaBooster( int num )
	{
		bool state = false;
		if( num > 0 )
		{
			this.megabooster += num;
			PlayerPrefs.SetInt( "megabooster", this.megabooster );
			
			state = true;
		}
		else if( num < 0 )
		{
			if( this.megabooster > 0 )
			{
				this.megabooster += num;
				PlayerPrefs.SetInt ("megabooster", this.megabooster);
				state = true;
			}
			else
				state = false;
		}			
		
		return state;
	}
	
	/// <summary>
	/// Adds num without any range check.
	/// </summary>
	public void VacuumSmall( int num )
	{
		vacuumSmall += num;
		PlayerPrefs.SetInt("vacuumSmall", vacuumSmall);
	}
	
	public void VacuumBig( int num )
	{
		vacuuBig += num;
		PlayerPrefs.SetInt("vacuumBig", vacuuBig);
	}
	
	public bool DoubleCoinCrystal( int num )
	{
		if( num > 0 )
		{
			this.doubleCoinCrystal += num;
			PlayerPrefs.SetInt( "doubleCoinCrystal", this.doubleCoinCrystal );
			return true;
		}
		else if( num < 0 )
		{
			if( this.doubleCoinCrystal > 0 )
			{
				this.doubleCoinCrystal += num;
				PlayerPrefs.SetInt ("doubleCoinCrystal", this.doubleCoinCrystal);
				return true;
			}
			else
				return false;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same rules as MegaBooster, applied to life.
	/// </summary>
	public bool Life( int num )
	{
		if( num > 0 )
		{
			this.life += num;
			PlayerPrefs.SetInt( "life", this.life );
			return true;
		}
		else if( num < 0 )
		{
			if( this.life > 0 )
			{
				this.life += num;
				PlayerPrefs.SetInt ("life", this.life);
				return true;
			}
			else
				return false;
		}	
		
		return false;
	}
	
	public static InApp Instance
	{
		get
		{
			// instance가 null인 경우에 Unity System에 등록된 InApp 컴포넌트를 찾아 인스턴스로 반환
			if(m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(InApp)) as InApp;
				if(null == m_Instance) 
				{
					Debug.Log("Fail to Get Manager instance");
				}
			}
			return m_Instance;
		}
	}
	
	void OnDestroy() 
	{
		m_Instance = null;
	}
	
	void OnApplicationQuit() 
	{
		m_Instance = null;
	}
	
}
