/*
 * Each frame, after other updates, this eases the object's x and y toward the target's and pins z
 * at a fixed depth; TailOn and TailOff enable or disable that following.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    /// The time it takes to sync up.
    public float smoothTime = 0.3F;
    /// <summary>
    /// SmoothDamp reads and updates this per-axis speed by reference, so it must persist between
    /// frames.
    /// </summary>
    private Vector2 velocity ;
    public virtual void LateUpdate()
    {
        Vector3 tempVector3  = transform.position;
        tempVector3.x = Mathf.SmoothDamp(transform.position.x , target.position.x , ref velocity.x , smoothTime);
        transform.position = tempVector3;
        Vector3 tempVector32  = transform.position;
        tempVector32.y = Mathf.SmoothDamp(transform.position.y , target.position.y , ref velocity.y , smoothTime);
        transform.position = tempVector32;
        Vector3 tempVector33  = transform.position;
        tempVector33.z = 14.5F;
        transform.position = tempVector33;
    }
    public virtual void TailOn()
    {
        enabled = true ;
    }
    public virtual void TailOff()
    {
        enabled = false ;
    }
}
