using UnityEngine;

public class MainClickSystem : MonoBehaviour {
    public GameObject Target;
    /// <summary>
    /// NGUI sends OnPress; Target is only active while the press is held.
    /// </summary>
    void OnPress(bool isPressed)
    {
        Target.SetActive(isPressed);
    }
}
