/*
 * Turns this object about its local z axis to lean toward a target, which defaults to the object
 * tagged Player. Each LateUpdate takes the normalized offset to the target and sorts its vertical
 * part into below, level or above. It then clears local x and y rotation and eases z toward 45, 90
 * or 125 degrees. TailOn and TailOff enable or disable the component, which starts or stops the
 * turning.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody) ) ]
public class tailMove : MonoBehaviour
{
    public Transform target;
    public Vector3 direction = Vector3.zero;
    private bool x;
    private bool y;
    private bool tx;
    private bool ty;
    public virtual void Start()
    {
        // Starts the required Rigidbody at rest.
        rigidbody.velocity = Vector3.zero ;
        if(target == null)
            target = GameObject.FindWithTag("Player").transform ;
    }
    public virtual void TailOn()
    {
        enabled = true ;
    }
    public virtual void TailOff()
    {
        enabled = false ;
    }
    public virtual void OnEnable()
    {
    }
    public virtual void LateUpdate()
    {
        // Normalizing keeps the 0.3 thresholds independent of distance: an offset of (0,-3,4)
        // becomes (0,-0.6,0.8), so ty is true.
        direction = target.position - transform.position ;
        direction = Vector3.Normalize(direction) ;
        y = direction.y > 0.3f;
        ty = direction.y < -0.3f;
        // y and ty can't both be true, so the three branches cover every case and the last test
        // always passes when it is reached.
        if(ty && ! (y))
        {
            Vector3 tempVector3  = transform.localEulerAngles;
            tempVector3.x = 0;
            transform.localEulerAngles = tempVector3;
            Vector3 tempVector32  = transform.localEulerAngles;
            tempVector32.y = 0;
            transform.localEulerAngles = tempVector32;
            Vector3 tempVector33  = transform.localEulerAngles;
            // Lerp with t = deltaTime*6 closes a share of the gap each frame; at 60 fps t is 0.1,
            // so from 90 the z angle moves to 85.5.
            tempVector33.z = Mathf.Lerp(transform.localEulerAngles.z, 45, Time.deltaTime * 6);
            transform.localEulerAngles = tempVector33;
        }
        else
        {
            if(!y && !ty)
            {
                Vector3 tempVector34  = transform.localEulerAngles;
                tempVector34.x = 0;
                transform.localEulerAngles = tempVector34;
                Vector3 tempVector35  = transform.localEulerAngles;
                tempVector35.y = 0;
                transform.localEulerAngles = tempVector35;
                Vector3 tempVector36  = transform.localEulerAngles;
                tempVector36.z = Mathf.Lerp(transform.localEulerAngles.z, 90, Time.deltaTime * 6);
                transform.localEulerAngles = tempVector36;
            }
            else
            {
                if(y && ! (ty))
                {
                    Vector3 tempVector37  = transform.localEulerAngles;
                    tempVector37.x = 0;
                    transform.localEulerAngles = tempVector37;
                    Vector3 tempVector38  = transform.localEulerAngles;
                    tempVector38.y = 0;
                    transform.localEulerAngles = tempVector38;
                    Vector3 tempVector39  = transform.localEulerAngles;
                    tempVector39.z = Mathf.Lerp(transform.localEulerAngles.z, 125, Time.deltaTime * 6);
                    transform.localEulerAngles = tempVector39;
                }
            }
        }
    }
}
