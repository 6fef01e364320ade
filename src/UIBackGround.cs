/*
 * In Awake, also in edit mode, sizes this RectTransform to at least 750x1334, grows it uniformly
 * for taller screens, and centres it.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UIBackGround : MonoBehaviour
{
	RectTransform rectrf;
	// Use this for initialization
	void Awake ()
	{
		rectrf=GetComponent<RectTransform>();
		UpdateHeight ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void UpdateHeight(){
		// This is the screen height at a width of 750: 1080x2340 gives 1625, so the scale is about
		// 1.218 and the size is about 913.6x1625.
		float realHeight = Screen.height *750f / Screen.width;
		if (realHeight < 1334f) {
			rectrf.sizeDelta = new Vector2 (750f, 1334);
		} else {
			float scale = realHeight/ 1334.0f;
			rectrf.sizeDelta = new Vector2 (750 *scale, realHeight);
		}
		rectrf.anchoredPosition = Vector2.zero;
	}
}
