using UnityEngine;

/// <summary>
/// The prefabs the waiting people are made from.
/// </summary>
public class PeoplePrefabLoader : MonoBehaviour
{
    public GameObject[] peoplePrefabs;
}
