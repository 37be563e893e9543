/*
 * Persistent single holder of coin and crystal balances, reached through the static cm. Start
 * seeds PlayerPrefs with basicCoin and basicCrystal on first run, then loads both; every change is
 * written back at once.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour 
{
	public string coinName;
	public string crystalName;	
	public int basicCoin;
	public int basicCrystal;

	int coin;
	int crystal;

	public static CoinManager cm;

	/// <summary>
	/// Set only by DoubleCoin; nothing in this class reads it.
	/// </summary>
	public bool doubleCoin = false;

	// Use this for initialization
	void Awake () 
	{
		DontDestroyOnLoad(this);
		cm = this;
	}
	
	public void DoubleCoin()
	{
		doubleCoin = true;	
	}
	
	void OnDestroy () 
	{
		cm = null;
	}
	
	void Start() 
	{
		if(!PlayerPrefs.HasKey(coinName)) 
		{
			PlayerPrefs.SetInt(coinName, basicCoin);
		}
		
		if( !PlayerPrefs.HasKey(crystalName))
		{
			PlayerPrefs.SetInt(crystalName, basicCrystal);
		}
		
		coin		= PlayerPrefs.GetInt(coinName);
		crystal		= PlayerPrefs.GetInt(crystalName);
	}
	
	public bool DecreaseCoin (int dcoin)
	{
		int c = coin - dcoin;
		// A spend that would go below zero changes nothing and returns false; with 1500 coins,
		// DecreaseCoin(2000) gives -500 and fails.
		if( c < 0 )
		{
			return false;
		}
		
		coin -= dcoin;
		PlayerPrefs.SetInt(coinName, coin);
		return true;		
	}
	
	/// <summary>
	/// Same balance check as DecreaseCoin, without spending.
	/// </summary>
	public bool isDecreaseCoin (int dcoin)
	{
		int c = coin - dcoin;
		if( c < 0 )
		{
			return false;
		}
		
		return true;				
	}
	
	public void IncreaseCoin ()
	{
		coin++;
		PlayerPrefs.SetInt (coinName, coin);
	}
	
	public void IncreaseCoin (int increasecoin)
	{
		coin += increasecoin;
		PlayerPrefs.SetInt (coinName, coin);
	}
	
	public int CurrentCoin ()
	{
		return coin;	
	}
	
	public bool DecreaseCrystal( int dcrystal )
	{
		int c = crystal - dcrystal;
		if( c < 0 )
		{
			return false;
		}
		
		crystal -= dcrystal;
		PlayerPrefs.SetInt(crystalName, crystal);
		return true;		
	}
	
	public bool isDecreaseCrystal( int dcrystal )
	{
		int c = crystal - dcrystal;
		if( c < 0 )
		{
			return false;
		}		
		return true;				
	}
	
	public void IncreaseCrystal ()
	{
		crystal++;
		PlayerPrefs.SetInt (crystalName, crystal);
	}
	
	public void IncreaseCrystal (int increasecry)
	{
		crystal += increasecry;			
		PlayerPrefs.SetInt (crystalName, crystal);
	}
	
	public int CurrentCrystal ()
	{
		return crystal;	
	}
}
