using UnityEngine;

/// <summary>
/// Touch gestures: the pinch change of this frame and a double tap.
/// </summary>
public static class RInput
{
    // Longest gap between the two taps of a double tap, in seconds.
    private const float DoubleClickTime = 0.3f;
    private static float _lastTapTime = -1f;
    private static int _tapFrame = -1;
    private static bool _doubleClick;

    /// <summary>
    /// Change of the two-finger distance this frame, as a share of the screen width (spread > 0).
    /// </summary>
    public static float Scale
    {
        get
        {
            if (Input.touchCount != 2) return 0;
            Touch t0 = Input.GetTouch(0);
            Touch t1 = Input.GetTouch(1);
            float now = Vector2.Distance(t0.position, t1.position);
            float before = Vector2.Distance(t0.position - t0.deltaPosition, t1.position - t1.deltaPosition);
            return (now - before) / Screen.width;
        }
    }

    /// <summary>
    /// True in the frame a single touch begins within DoubleClickTime of the previous tap.
    /// </summary>
    public static bool DoubleClick
    {
        get
        {
            // Worked out once per frame, so several reads agree.
            if (_tapFrame != Time.frameCount)
            {
                _tapFrame = Time.frameCount;
                _doubleClick = false;
                if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    _doubleClick = Time.time - _lastTapTime < DoubleClickTime;
                    // A double tap ends the sequence; a third tap starts a new one.
                    _lastTapTime = _doubleClick ? -1f : Time.time;
                }
            }
            return _doubleClick;
        }
    }
}
