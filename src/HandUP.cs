/*
 * Makes some of the dancers inside this trigger raise their hands when the player enters.
 * HandUpFlag stops a repeat until the player has left.
 */
using UnityEngine;

public class HandUP : MonoBehaviour
{
	public DancePeople[] person;

	public int handUpCount;

	public bool HandUpFlag = true;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && HandUpFlag)
		{
			person = GetComponentsInChildren<DancePeople>();
			// Picks 1 to person.Length inclusive, since the upper bound is exclusive. The first
			// that many children in hierarchy order raise their hands.
			handUpCount = Random.Range(1, person.Length + 1);
			for (int i = 0; i < handUpCount; i++)
			{
				person[i].HandUp();
			}
			HandUpFlag = false;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			HandUpFlag = true;
		}
	}
}
