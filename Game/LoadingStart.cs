using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the "Main" scene additively behind the loading screen, then fades and hides the loading
/// map.
/// </summary>
public class LoadingStart : MonoBehaviour {

    AsyncOperation async = null;
    public GameObject OffLoadingMap;
    public GameObject fade;
	// Use this for initialization
	void Start () {
        StartCoroutine(LoadALevel("Main"));
	}
    IEnumerator LoadALevel(string levelName)
    {
        // The levelName argument is not used here; "Main" is always loaded.
        async = Application.LoadLevelAdditiveAsync("Main");
        while (!async.isDone)
        { yield return null; }
    }
    /// <summary>
    /// Called by name, with no caller in this class; NextScene waits for the load to finish if it
    /// has not already.
    /// </summary>
    void EndAnim()
    {
        StartCoroutine("NextScene");
    }
    IEnumerator NextScene()
    {
        yield return null;
        while (!async.isDone)
        { yield return null; }
        yield return new WaitForSeconds(1f);

        // add an alpha component to prepare for a fade to black
        TweenAlpha fadeToBlack = fade.AddComponent<TweenAlpha>();
        fadeToBlack.from = 0;
        fadeToBlack.to = 1;
        yield return new WaitForSeconds(1f);
        // Needs an object named "Null" in the loaded scenes; Find returns null otherwise and
        // AddComponent throws.
        TweenAlpha ta = GameObject.Find("Null").AddComponent<TweenAlpha>();
        ta.from = 1;
        ta.to = 0;
        ta.duration = 1f;
        OffLoadingMap.SetActive(false);
    }
}
