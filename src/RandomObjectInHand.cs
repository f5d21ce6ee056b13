/*
 * Shows at most one random hand-held object, with a chance of pesent percent.
 */
using UnityEngine;

public class RandomObjectInHand : MonoBehaviour
{
	public GameObject[] inHandObjects;

	public int pesent = 50;

	private void Start()
	{
		ChangeObject();
	}

	[ContextMenu("ChangeObject")]
	public void ChangeObject()
	{
		for (int i = 0; i < inHandObjects.Length; i++)
		{
			inHandObjects[i].SetActive(false);
		}
		// Random.Range(0, 100) gives 0 to 99, so pesent 50 matches 50 values, 0 never shows an
		// object and 100 always does.
		if (Random.Range(0, 100) < pesent)
		{
			inHandObjects[Random.Range(0, inHandObjects.Length)].SetActive(true);
		}
	}
}
