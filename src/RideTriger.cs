using System.Collections;
using UnityEngine;

/// <summary>
/// Where the player gets into car: entering posts "RideCar" and UnRide posts "UnRideCar", both with
/// this trigger under "RideCar".
/// </summary>
public class RideTriger : MonoBehaviour
{
    public GameObject car;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", new Hashtable { { "RideCar", this } });
        }
    }

    public void UnRide()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", new Hashtable { { "RideCar", this } });
    }
}
