using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bus's passengers: those who boarded at the current stop and those who will get off at the final
/// point.
/// </summary>
public class BusRoadInfo : MonoBehaviour
{
    public List<DancePeople> currentGetInList = new List<DancePeople>();
    public List<DancePeople> getOffList = new List<DancePeople>();
}
