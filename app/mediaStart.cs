/*
 * On every enable, restarts playback from the beginning unless already there.
 */
using UnityEngine;

public class mediaStart : MonoBehaviour {
	public MediaPlayerCtrl scrMedia;

	// Use this for initialization

	void OnEnable () {
		if(scrMedia.GetSeekPosition() != 0)
		{
			scrMedia.Stop();
		}

		scrMedia.Play();
	}
}
