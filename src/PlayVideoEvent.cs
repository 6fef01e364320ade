/*
 * Plays a video through a child MediaPlayerCtrl and draws a skip button. The end, an error or a
 * tap on skip all lead to OnEnd, which runs once, fades, calls OnPlayFinish and destroys the
 * object.
 */
using UnityEngine;
using System;

/// <summary>
/// 播放视频事件
/// </summary>
public class PlayVideoEvent : MonoBehaviour
{
	private MediaPlayerCtrl _mediaCtrl;
	public Action OnPlayFinish;
	private bool _isEnd = false;
	private Texture _skipTex;
	private Rect _skipRect;

	void Start()
	{
		_mediaCtrl = GetComponentInChildren<MediaPlayerCtrl> ();
		_mediaCtrl.OnEnd = OnEnd;
		_mediaCtrl.OnVideoError = OnVideoError;

		_skipTex = Resources.Load<Texture> ("textures/skip");
		float rateW = Screen.width / 750f;
		float rateH = Screen.height / 1334f;
		// The button scales by the smaller ratio to a 750x1334 layout; 1080x1920 gives 1.44 and
		// 1.439, so 1.439.
		float rate = rateW > rateH ? rateH : rateW;
		float w = _skipTex.width*rate; 
		float h = _skipTex.height*rate;
		// This places the button at the bottom right with a 20 pixel margin, in GUI coordinates
		// whose origin is top-left.
		_skipRect = new Rect (Screen.width - w - 20, Screen.height - h - 20, w, h);
	}

	void OnVideoError(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode,MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
	{
		OnEnd ();
	}

	void OnEnd()
	{
		if (_isEnd) {
			return;
		}
		_isEnd = true;
		// The callbacks are detached so a late end or error cannot reach this destroyed object.
		_mediaCtrl.OnEnd = null;
		_mediaCtrl.OnVideoError = null;
		AlphaAnim.AlphaTo (1, 0, 1);

		if (OnPlayFinish != null) {
			OnPlayFinish ();
		}
		Destroy (gameObject);
	}


	void OnGUI()
	{
		GUI.DrawTexture (_skipRect, _skipTex);
		if (Event.current.type == EventType.MouseUp) {
			// Input's y is flipped because GUI y runs downward.
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (_skipRect.Contains (mousePosition)) {
				OnEnd ();
			}
		}
	}
}
