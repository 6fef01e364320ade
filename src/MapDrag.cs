/*
 * Drags a wide map RectTransform horizontally and keeps it gliding after release. Its x position
 * stays between minus the overflow past 750 and 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 地图拖拽
/// </summary>
public class MapDrag : MonoBehaviour ,IPointerDownHandler, IEndDragHandler, IDragHandler  
{
	private float _maxWidth; //容器的总宽度
	private RectTransform _rectrf;
	private bool _isCanDrag;
	private bool _isDraging;
	private float _endDeltaX;

	void Awake()
	{
		_rectrf = base.GetComponent<RectTransform> ();
		// A width of 2000 gives an overflow of 1250 and an x range of -1250 to 0. Widths of 750 or
		// less turn dragging off.
		_maxWidth = _rectrf.sizeDelta.x - 750;
        
		_isCanDrag = _maxWidth > 0;
        _maxWidth = -_maxWidth;
    }

	public void OnDrag (PointerEventData eventData)  
	{ 
		if (!_isCanDrag) {
			return;
		}
		_rectrf.anchoredPosition += new Vector2(eventData.delta.x,0);
		LimitX ();
	}   
	public void OnPointerDown (PointerEventData  eventData)  
	{
		// A new press stops any glide that is still running.
		_isDraging = false;
		_endDeltaX = 0;
	}

	public void OnEndDrag (PointerEventData eventData)  
	{
		if (!_isCanDrag) {
			return;
		}
		_endDeltaX = eventData.delta.x;
		_isDraging = true;
	}


	void Update()
	{
		if (!_isDraging) {
			return;
		}
		// The release velocity loses 6% each frame, and the glide ends once it falls below 0.02.
		_endDeltaX *= 0.94f;
		_rectrf.anchoredPosition += new Vector2(_endDeltaX,0);
		LimitX ();
		if (Mathf.Abs (_endDeltaX) < 0.02f) {
			_isDraging = false;
			_endDeltaX = 0;
		}
    }

	void LimitX()
	{
		float posX = Mathf.Clamp (_rectrf.anchoredPosition.x, _maxWidth,0f);
		_rectrf.anchoredPosition = new Vector2 (posX, _rectrf.anchoredPosition.y);
	}
}
