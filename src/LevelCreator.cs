using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of a level prefab: its map, where the bus starts, its stops and the final point.
/// </summary>
public class LevelCreator : MonoBehaviour
{
    public LevelMap currentLevelMap;
    public GameObject startPoint;
    public GameObject finalPoint;
    public List<BusParkMission> motorGetOnAreaList = new List<BusParkMission>();

    /// <summary>
    /// Collects the level's stops in child order; the one on the final point is left out.
    /// </summary>
    public void InstantiateLevel()
    {
        motorGetOnAreaList.Clear();
        foreach (var mission in GetComponentsInChildren<BusParkMission>())
        {
            if (mission.gameObject != finalPoint)
            {
                motorGetOnAreaList.Add(mission);
            }
        }
    }
}
