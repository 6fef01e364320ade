using UnityEngine;

/// <summary>
/// Camera摄像机缩放
/// </summary>
public class CameraScale : MonoBehaviour {

	private Camera _camera;

	private float minValue = 45f;
	private float maxValue = 90f;
	private float defaultValue = 75f;
	private float targetValue = 75f;

	void Start () {
		_camera = GetComponent<Camera> ();
	}

	/// <summary>
	/// 设置Field of view
	/// </summary>
	public void SetFieldOfView(float value)
	{
		value = Mathf.Clamp (value, minValue, maxValue);
		targetValue = value;
	}

	/// <summary>
	/// 重置摄像机角度
	/// </summary>
	public void Reset()
	{
		targetValue = defaultValue;
	}	

	void Update ()
	{
		if (_camera == null) {
			return;
		}
		if (Input.touchCount > 0) {
			// Touches that begin over UI do not zoom.
			if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject (Input.GetTouch (0).fingerId)) {
				if (RInput.Scale != 0) {
					float newTargetValue = targetValue - RInput.Scale * 20;
					// During a pinch the target may go up to 10 degrees past either limit (for
					// example 45 down to 35). The clamp below pulls it back into 45..90 once every finger
					// has lifted.
					newTargetValue = Mathf.Clamp (newTargetValue, minValue - 10f, maxValue + 10f);
					targetValue = newTargetValue;
				}
				if (RInput.DoubleClick) {
					targetValue = defaultValue;
				}
			}
		}
		if (Input.touchCount == 0) {
			targetValue = Mathf.Clamp (targetValue, minValue, maxValue);
		}
		if (_camera.fieldOfView != targetValue) {
			// Lerping by deltaTime * 15 eases toward the target each frame.
			_camera.fieldOfView = Mathf.Lerp (_camera.fieldOfView, targetValue, Time.deltaTime * 15);
		}
	}
}
