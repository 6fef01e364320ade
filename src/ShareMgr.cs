/*
 * Wraps a ShareSDK component found in the scene, so game code can open its share editor with text,
 * an image path or both, and reports each outcome as an integer through OnShare. Start must run
 * before any share call, because it sets Instance, finds the ShareSDK object and installs
 * OnShareResultHandler as its handler. Each result is logged, then forwarded as the integer value
 * of ResponseState.
 */
using System;
using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;

public class ShareMgr : MonoBehaviour
{
	private ShareSDK ssdk;
	public Action<int> OnShare;

	private static ShareMgr _instance = null;
	public static ShareMgr Instance {
		get {
			return _instance;
		}
	}

	void Start ()
	{
		_instance = this;
		// A ShareSDK component must exist in the scene; otherwise ssdk is null and the next line
		// throws.
		ssdk = FindObjectOfType<ShareSDK> ();
		ssdk.shareHandler = OnShareResultHandler;
	}

	public void Share (int type, string text, string imagePath)
	{
		// For type 42, iPhone shares text plus image. Other platforms go through ShareImage, which
		// sends only the image and drops the text.
		if (type == 42) {
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				ShareContent content = new ShareContent ();
				content.SetText (text);
				content.SetImagePath (imagePath);
				content.SetShareType ((int)ContentType.Image);
				// The int type is cast straight to PlatformType, so callers pass the enum's
				// numeric value.
				ssdk.ShowShareContentEditor ((PlatformType)type, content);
			} else {
				ShareImage (type, imagePath);
			}
		} else {
			ShareContent content = new ShareContent ();
			content.SetText (text);
			content.SetImagePath (imagePath);
			content.SetShareType ((int)ContentType.Image);

			ssdk.ShowShareContentEditor ((PlatformType)type, content);
		}

	}

	public void ShareImage (int type, string imagePath)
	{
		ShareContent content = new ShareContent ();
		content.SetImagePath (imagePath);
		content.SetShareType ((int)ContentType.Image);
		ssdk.ShowShareContentEditor ((PlatformType)type, content);
	}

	public void ShareText (int type, string text)
	{
		Debug.LogError ("type :" + type);
		Debug.LogError ("text :" + text);
		ShareContent content = new ShareContent ();
		content.SetText (text);
		content.SetShareType ((int)ContentType.Text);
		ssdk.ShowShareContentEditor ((PlatformType)type, content);
	}

	void OnShareResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result)
	{
		Debug.LogError ("OnShareResultHandler : " + state);
		if (state == ResponseState.Success) {
			print ("share successfully - share result :");
			print (MiniJSON.jsonEncode (result));
		} else if (state == ResponseState.Fail) {
			// On failure the result table should carry stack and msg entries; a missing one is
			// null and prints as empty in the concatenation.
			Debug.LogError ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
			print ("fail! throwable stack = " + result ["stack"] + "; error msg = " + result ["msg"]);
		} else if (state == ResponseState.Cancel) {
			print ("cancel !");
		}
		// Runs after every branch, including states not matched above, so OnShare hears every
		// result.
		SendShareEvent (state);
	}



	/// <summary>
	/// 响应分享结果，把结果抛出去
	/// </summary>
	/// <param name="state">State.</param>
	void SendShareEvent (ResponseState state)
	{
		if (OnShare != null) {
			OnShare ((int)state);
		}
	}

	void OnDestroy ()
	{
		// Drops all subscribers when this object is destroyed.
		OnShare = null;
	}
}
