/*
 * Each frame, while the source player reports PAUSED or PLAYING and has a video texture, points
 * this object's renderer material at that texture, assigning only when the texture differs.
 */
using UnityEngine;

public class VideoCopyTexture : MonoBehaviour {

	public MediaPlayerCtrl m_srcVideo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(m_srcVideo != null)
		{
			if(m_srcVideo.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED || 
			   m_srcVideo.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
			{
				if( m_srcVideo.GetVideoTexture()!= null &&
				    transform.GetComponent<MeshRenderer>().material.mainTexture != m_srcVideo.GetVideoTexture())
				{
					transform.GetComponent<MeshRenderer>().material.mainTexture = m_srcVideo.GetVideoTexture();
				}
			}
		}
	}
}
