/*
 * Teleports an object whose tag equals objectLayer to destination. It also turns the object to
 * face from destination toward destination_Head.
 */
using UnityEngine;

public class SpaceSkip : MonoBehaviour
{
	public Transform destination;

	public Transform destination_Head;

	public string objectLayer = "Player";

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == objectLayer)
		{
			Vector3 position = new Vector3(destination.position.x, destination.transform.position.y, destination.transform.position.z);
			other.transform.position = position;
			// Only the direction between the two points matters, so destination_Head sets the
			// heading and its distance does not.
			Vector3 forward = destination_Head.position - destination.position;
			Quaternion rotation = Quaternion.LookRotation(forward);
			other.transform.rotation = rotation;
		}
	}
}
