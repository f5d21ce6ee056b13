/*
 * Empty MonoBehaviour; each bus prefab has one on its Arrows child.
 */
using UnityEngine;

public class ArrowPositionList : MonoBehaviour
{
}
