using UnityEngine;
using Holoville.HOTween;

public class LeftRightMove : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Sways the object toward x 0.1 and back without end; the random duration keeps several
        // instances from moving in step.
        iTween.MoveTo(gameObject, iTween.Hash(
            "x", 0.1f,
            "time", Random.Range(0.9f, 1.4f),
            "easeType", iTween.EaseType.easeInOutSine,
            "loopType", iTween.LoopType.pingPong));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
