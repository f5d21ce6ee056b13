using UnityEngine;

/// <summary>
/// The level's traffic, told which transform is the player's bus.
/// </summary>
public class TrafficCtrlCenter : MonoBehaviour
{
    public Transform playerTarget;
}
