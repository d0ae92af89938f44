// Stand-in for the EasyMovieTexture video player plugin (MediaPlayerCtrl). The player is a
// renderer and is not rebuilt: it decodes nothing. Loading a URL readies it, the position follows
// scaled time while playing, OnEnd fires at the end, and the video texture is blank.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }
    public delegate void VideoEnd();

    public VideoEnd OnEnd;
    public string m_strFileName = "";
    /// <summary>The length, in milliseconds, that the stand-in gives every video it loads.</summary>
    public int duration = 60000;

    MEDIAPLAYER_STATE m_State = MEDIAPLAYER_STATE.NOT_READY;
    float m_Position;
    Texture2D m_Texture;

    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        m_Position = 0;
        m_Texture = new Texture2D(16, 16);
        m_State = MEDIAPLAYER_STATE.READY;
    }

    public void Play()
    {
        if (m_State == MEDIAPLAYER_STATE.NOT_READY && m_strFileName != "") Load(m_strFileName);
        if (m_State == MEDIAPLAYER_STATE.NOT_READY || m_State == MEDIAPLAYER_STATE.ERROR) return;
        if (m_State == MEDIAPLAYER_STATE.END) m_Position = 0;
        m_State = MEDIAPLAYER_STATE.PLAYING;
    }

    public void Pause() { if (m_State == MEDIAPLAYER_STATE.PLAYING) m_State = MEDIAPLAYER_STATE.PAUSED; }

    public void Stop()
    {
        if (m_State == MEDIAPLAYER_STATE.NOT_READY) return;
        m_State = MEDIAPLAYER_STATE.STOPPED;
        m_Position = 0;
    }

    public void UnLoad()
    {
        m_State = MEDIAPLAYER_STATE.NOT_READY;
        m_strFileName = "";
        m_Position = 0;
        m_Texture = null;
    }

    public void SeekTo(int iSeek) => m_Position = Mathf.Clamp(iSeek, 0, duration);
    public int GetSeekPosition() => (int)m_Position;
    public int GetDuration() => m_State == MEDIAPLAYER_STATE.NOT_READY ? 0 : duration;
    public MEDIAPLAYER_STATE GetCurrentState() => m_State;
    public Texture2D GetVideoTexture() => m_Texture;

    void Update()
    {
        if (m_State != MEDIAPLAYER_STATE.PLAYING) return;
        m_Position += Time.deltaTime * 1000;
        if (m_Position < duration) return;
        m_Position = duration;
        m_State = MEDIAPLAYER_STATE.END;
        OnEnd?.Invoke();
    }
}
