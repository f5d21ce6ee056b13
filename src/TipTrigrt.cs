/*
 * Switches music playlists as the player enters and leaves this trigger. Inside it "NearSpuare"
 * plays, and on exit that stops and "InGame" starts.
 */
using UnityEngine;

public class TipTrigrt : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			MasterAudio.StartPlaylist("NearSpuare");
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			MasterAudio.StopPlaylist("NearSpuare");
			MasterAudio.StartPlaylist("InGame");
		}
	}
}
