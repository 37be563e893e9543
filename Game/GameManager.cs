using UnityEngine;

/// <summary>
/// Flags of a run that QuitButton and RetryButton clear; one instance, reachable through the static
/// field set in Awake.
/// </summary>
public class GameManager : MonoBehaviour 
{
	public static GameManager gm;

	public bool _vacuum;
	public bool _reborn;
	public bool _crystal;

	void Awake () 
	{
		gm = this;
	}
}
