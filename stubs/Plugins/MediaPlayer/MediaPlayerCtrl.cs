// Stands in for Easy Movie Texture's MediaPlayerCtrl: no decoder; a missing file answers OnVideoError, any other ends after Length seconds.
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_ERROR { MEDIAPLAYER_ERROR_UNKNOWN = 1, MEDIAPLAYER_ERROR_IO = -1004 }
    public delegate void VideoEnd();
    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    // Seconds of game time every video plays; a test may set it.
    public static float Length = 1f;
    // The video, relative to StreamingAssets (or absolute).
    public string FileName;
    public VideoEnd OnEnd;
    public VideoError OnVideoError;
    float played = -1;

    void Update()
    {
        if (played < 0)
        {
            if (!File.Exists(Path.Combine(Application.streamingAssetsPath, FileName ?? "")))
            {
                enabled = false;
                OnVideoError?.Invoke(MEDIAPLAYER_ERROR.MEDIAPLAYER_ERROR_UNKNOWN, MEDIAPLAYER_ERROR.MEDIAPLAYER_ERROR_IO);
                return;
            }
            played = 0;
        }
        if ((played += Time.deltaTime) < Length) return;
        enabled = false;
        OnEnd?.Invoke();
    }
}
