/*
 * Plays a sprite sequence as a new Image placed under a panel layer or a given transform, then
 * destroys the image. This class is not a MonoBehaviour, so the coroutine runs on
 * RCoroutine.Instance. The loop reads _scale and _interval on each frame, so SetScale and SetFPS
 * also affect an animation that is already playing. Afterwards, if IsUnload is set, it unloads the
 * bundle named by EffectName.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using RFramework;

/// <summary>
/// UIEffect
/// </summary>
public class UIEffect {

	private int _count;
	private Image _img;
	private float _scale = 1f;
	private float _interval = 0.02f;

	public string EffectName = string.Empty;
	public bool IsUnload = true;

	/// <summary>
	/// 在UI创建
	/// </summary>
	public void Create(Sprite[] sprites,Vector2 pos,PanelLayer layer)
	{
		if (sprites == null || sprites.Length == 0) {
			return;
		}
		// A later Create overwrites _count and _img, so one instance drives one animation at a
		// time.
		_count = sprites.Length;
		GameObject _go = new GameObject ("UIEffect");
		_img = _go.AddComponent<Image> ();
		PanelMgr.Instance.SetParent (_go, layer);
		_img.rectTransform.anchoredPosition = pos;
		RCoroutine.Instance.StartCoroutine (ShowAnimation (sprites));
	}
	/// <summary>
	/// 在UI创建
	/// </summary>
	public void Create(Sprite[] sprites,Vector2 pos,Transform parent)
	{
		if (sprites == null || sprites.Length == 0) {
			return;
		}
		_count = sprites.Length;
		GameObject _go = new GameObject ("UIEffect");
		_img = _go.AddComponent<Image> ();
		_go.transform.SetParent (parent,false);
		_img.rectTransform.anchoredPosition = pos;
		RCoroutine.Instance.StartCoroutine (ShowAnimation (sprites));
	}

	/// <summary>
	/// 设置Scale
	/// </summary>
	public void SetScale(float scale)
	{
		_scale = scale;
	}

	/// <summary>
	/// 每秒多少帧
	/// </summary>
	/// <param name="fps">Frames per second.</param>
	public void SetFPS(float fps)
	{
		if (fps == 0) {
			return;
		}
		// 25 fps gives 0.04 seconds per sprite, and the default 0.02 is 50 fps. A value of 0 is
		// ignored, keeping the previous interval.
		_interval = 1 / fps;
	}

	/// <summary>
	/// 获取Image
	/// </summary>
	public Image GetImage()
	{
		return _img;
	}

	/// <summary>
	/// 播放动画
	/// </summary>
	IEnumerator ShowAnimation(Sprite[] sprites)
	{
		int curIndex = 0;
		// Stops early if the image was destroyed elsewhere; the cleanup below still runs.
		while (curIndex < _count && _img != null) {
			_img.sprite = sprites [curIndex];
			// Sprites of different sizes keep their pixel size before _scale is applied.
			_img.SetNativeSize ();
			_img.transform.localScale = Vector3.one * _scale;
			_img.raycastTarget = false;
			curIndex++;
			yield return new WaitForSeconds (_interval);
		}
		if (_img != null) {
			GameObject.Destroy (_img.gameObject);
		}
		_img = null;
		if (IsUnload) {
			ResourcesMgr.Instance.UnloadAssetBundle (EffectName, true);
		}
	}
}
