using UnityEngine;

/// <summary>
/// Has no members, so adding it changes only what GetComponent finds.
/// </summary>
public class SpecialArea : MonoBehaviour
{
}
