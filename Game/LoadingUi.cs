using UnityEngine;
using System.Collections;

/// <summary>
/// Cycles the sprite through frames named "1" to "12", one every 0.08 s, while the object is
/// enabled.
/// </summary>
public class LoadingUi : MonoBehaviour 
{
    UISprite sprite;
    int frameIndex = 1;
	// Use this for initialization
	void OnEnable () 
	{
        if(sprite==null)
        {
            sprite = GetComponent<UISprite>();
        }
        StartCoroutine("StartLoading");
	}

    IEnumerator StartLoading()
    {
        yield return null;
        while (true)
        {
            yield return new WaitForSeconds(0.08f);
            sprite.spriteName = frameIndex.ToString();
            // Wraps at 13 so the frame names stay within 1 to 12; frameIndex is kept across
            // disable, so the animation resumes where it stopped.
            frameIndex++;
            if(frameIndex>=13)
            {
                frameIndex = 1;
            }
        }
    }

    void OnDisable()
    {
        StopCoroutine("StartLoading");
    }

    void OnUI()
    {
        if (sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }
        sprite.enabled = true;
    }
}
