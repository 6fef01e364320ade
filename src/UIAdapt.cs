/*
 * Applies alternate scale, anchored position and offsetMin to this RectTransform in Awake and on
 * each UpdatePos call, only when the screen is near 4:3 or 3:4; otherwise nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdapt : MonoBehaviour
{
	public bool isDebug;
	public bool isSetPos;
	public bool SetOffsetMin;
	public float ipadScale=1;
	public Vector2 IpadPos=Vector2.zero;
	public float defaultScale=1;
	public Vector2 defaultPos=Vector2.zero;
	public bool ScaleModel=true;
	public Vector2 ScaleOffset=Vector2.one;
	public Vector2 OffsetMin=Vector2.zero;

	public Vector2 defaultOffsetMin=Vector2.zero;

	RectTransform rectrf;
	// Use this for initialization
	void Awake ()
	{
		// Must run before UpdatePos, which uses rectrf when isSetPos or SetOffsetMin is set.
		rectrf=GetComponent<RectTransform>();
		UpdatePos ();
	}

	public void UpdatePos(){
		if (IsIpad ()) {
			if (ScaleModel) {
				transform.localScale = Vector3.one * ipadScale;
			}else{
				transform.localScale=ScaleOffset;
			}
			if (isSetPos) {
				rectrf.anchoredPosition = IpadPos;
			}
			if (SetOffsetMin) {
				rectrf.offsetMin = OffsetMin;
			}
		}
	}

	bool IsIpad(){
		if (Screen.width > Screen.height) {
			// Cross-multiplies to compare the ratio without division: 2048x1536 gives 6144 against
			// 6144, so true; 1920x1080 gives 5760 against 4320, so false.
			return Mathf.Abs (Screen.width*3 -Screen.height * 4) < 15;
		} else {
			return Mathf.Abs (Screen.width*4 - Screen.height * 3) < 15;
		}
	}
}
