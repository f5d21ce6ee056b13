// Stand-in for the vehicle physics package's car controller: no physics; it holds the driving inputs and
// keeps speed (km/h) from its Rigidbody's velocity, which the host sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public float motorInput;
    public float maxspeed = 90f;
    public float speed;

    public Rigidbody Rigidbody
    {
        get { return GetComponent<Rigidbody>(); }
    }

    void Update()
    {
        speed = Rigidbody.velocity.magnitude * 3.6f;
    }
}
