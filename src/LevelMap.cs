using UnityEngine;

/// <summary>
/// The map of a level prefab, with the loader of the people that wait at its stops.
/// </summary>
public class LevelMap : MonoBehaviour
{
    public PeoplePrefabLoader peoplePrefabLoader;
}
