using UnityEngine;

/// <summary>
/// A person of the level: waits at a stop or dances in the stadium, raises a hand and gets on the bus.
/// </summary>
public class DancePeople : MonoBehaviour
{
    bool hasGetOn;

    public void HandUp()
    {
        GetComponent<Animator>().SetTrigger("HandUp");
    }

    /// <summary>
    /// The person boards the bus and is hidden.
    /// </summary>
    public void GetOn()
    {
        hasGetOn = true;
        gameObject.SetActive(false);
    }

    public bool HasGetOn()
    {
        return hasGetOn;
    }
}
