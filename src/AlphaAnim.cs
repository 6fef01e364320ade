/*
 * Fades a black image covering the whole canvas, on the top panel layer, from one alpha to another
 * over a set time. AlphaTo builds it, and Update moves the alpha each frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen black overlay whose alpha fades from one value to another.
/// </summary>
public class AlphaAnim : MonoBehaviour
{
    private Image _image;
    private float _from;
    private float _to;
    private float _time;
    private float _passed;

    public static void AlphaTo(float from, float to, float time)
    {
        GameObject go = new GameObject("AlphaAnim");
        AlphaAnim anim = go.AddComponent<AlphaAnim>();
        anim._from = from;
        anim._to = to;
        anim._time = time;
        anim._image = go.AddComponent<Image>();
        // With raycasting off, the overlay does not catch pointer events meant for the UI beneath
        // it.
        anim._image.raycastTarget = false;
        anim._image.color = new Color(0, 0, 0, from);
        PanelMgr panelMgr = PanelMgr.Instance;
        panelMgr.SetParent(go, PanelLayer.Top);
        anim._image.rectTransform.sizeDelta = new Vector2(panelMgr.CanvasWidth, panelMgr.CanvasHeight);
    }

    void Update()
    {
        _passed += Time.deltaTime;
        // With _time 2 and 0.5 s passed, t is 0.25, so a fade from 1 to 0 shows alpha 0.75. A time
        // of zero or less jumps to the end at once, and a fade to above zero stays on screen.
        float t = _time > 0 ? Mathf.Clamp01(_passed / _time) : 1;
        _image.color = new Color(0, 0, 0, Mathf.Lerp(_from, _to, t));
        // A finished fade-out leaves nothing on screen.
        if (t >= 1 && _to <= 0)
        {
            Destroy(gameObject);
        }
    }
}
