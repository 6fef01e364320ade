/*
 * Lets the player reorder three battle slots by dragging them with the mouse. Update raycasts from
 * _camera on press and takes the hit collider's parent as _dragObj. While the button is held, the
 * object follows the pointer and is scaled by its height. On release it snaps to its slot, and if
 * a swap happened OnChange receives the new order. Swaps come from PosCollider calling Change.
 * Change moves the touched slot into the dragged slot's home and exchanges their names, so each
 * slot object's name stays its slot index. RenderCamera draws into a texture that Awake creates
 * and OnDestroy destroys.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChangeBattlePos : MonoBehaviour {

	private const int POS_MAX = 3;
	private Camera _camera;
	private List<GameObject> _objList;
	private Vector3[] _posList;
	/// <summary>
	/// 拖动对象
	/// </summary>
	private GameObject _dragObj;
	private int _dragIndex;

	/// <summary>
	/// SetObjPos maps y from 1.28 down to -0.8 onto scale 0.5 up to 0.6, so lower objects are drawn
	/// larger.
	/// </summary>
	private float MIN_POSY = 1.28f;
	private float MAX_POSY = -0.8f;
	private float scaleMin = 0.5f;
	private float scaleMax = 0.6f;
	public Action<string> OnChange;

	void Awake()
	{
		_objList = new List<GameObject> ();
		_posList = new Vector3[POS_MAX];
		for (int i = 0; i < POS_MAX; i++) {
			// Children named "0" to "2" must exist, and their starting positions become the fixed
			// home positions, indexed by name.
			GameObject _go = transform.Find (i.ToString ()).gameObject;
			_posList [i] = _go.transform.position;
			_objList.Add (_go);
		}
		_camera = transform.Find ("Camera").GetComponent<Camera> ();
		_renderCamera = transform.Find ("RenderCamera").GetComponent<Camera> ();
		CreateRenderTexture ();
		// Negated during the drag, this is the depth at which ScreenToWorldPoint places the
		// pointer; a camera at local z -10 gives a depth of 10.
		_cameraPosZ = _camera.transform.localPosition.z;
	}

	void Update()
	{
		//点击
		if (Input.GetMouseButtonDown (0)) {
			//屏蔽3D相机的渲染贴图
			RenderTexture tex = _camera.targetTexture;
			// Without the target texture, ScreenPointToRay works in screen pixels rather than in
			// the texture's pixel size.
			_camera.targetTexture = null;
			_isChange = false;

			Ray _ray = _camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit _hit;
			if (!Physics.Raycast (_ray, out _hit, 500)) {
				_camera.targetTexture = tex;//放置贴图
				return;
			} 
			_camera.targetTexture = tex;//放置贴图
			if (_hit.collider != null) {
				Transform parent = _hit.collider.transform.parent;
				if (parent != null) {
					_dragObj = parent.gameObject;
					// The parent's name must parse as an int, because it selects the home position
					// used on release.
					_dragIndex = int.Parse (_dragObj.name);
				}
			}
		} 
		//拖拽
		if (Input.GetMouseButton (0)) {
			if (_dragObj == null)
				return;
			Vector3 pos = Input.mousePosition + new Vector3(0,0,-_cameraPosZ);
			Vector3 movePos = _camera.ScreenToWorldPoint (pos);
			SetObjPos (_dragObj,  movePos - new Vector3(0,1.66f,0));
		} 
		//结束
		else if (Input.GetMouseButtonUp (0)) {
			if (_dragObj == null)
				return;
			// Change may have updated _dragIndex, so the object lands in the slot it was swapped
			// into.
			SetObjPos (_dragObj, _posList [_dragIndex]);
			_dragObj = null;
			HandleDragEnd ();
			_isChange = false;
		}
	}
	/// <summary>
	/// 拖拽结束
	/// </summary>
	void HandleDragEnd()
	{
		if (!_isChange) {
			return;
		}
		// Because names track slots, Find(i) gets the object now in slot i, and its first child's
		// name is the type set by SetBattleObj; types 1, 2, 3 give "1|2|3".
		int[] posList = new int[]{ -1, -1, -1 };
		for (int i = 0; i < POS_MAX; i++) {
			string id = transform.Find (i.ToString ()).GetChild (0).name;
			posList [i] = int.Parse (id);
		}
		string posstr = string.Empty;
		for (int i = 0; i < posList.Length; i++) {
			posstr += posList [i].ToString ();
			if (i != posList.Length - 1) {
				posstr += "|";
			}
		}
		SendChangeEvent (posstr);
	}
	/// <summary>
	/// 发送更换位置事件 1|2|3   1|2|-1
	/// </summary>
	void SendChangeEvent(string posStr)
	{
		if (OnChange != null) {
			OnChange (posStr);
		}
	}

	/// <summary>
	/// 设置位置
	/// </summary>
	void SetObjPos(GameObject obj,Vector3 pos)
	{
		obj.transform.position = pos;
		float posY = Mathf.Clamp (obj.transform.position.y, MAX_POSY, MIN_POSY);
		// Worked examples: y 1.28 gives t 0 and scale 0.5, y 0.24 gives t 0.5 and scale 0.55, and
		// y -0.8 gives t 1 and scale 0.6.
		float trueT = (posY - MIN_POSY) / (MAX_POSY - MIN_POSY);
		float scale = scaleMin + trueT * (scaleMax-scaleMin);
		obj.transform.localScale = Vector3.one*scale;
	}

	/// <summary>
	/// 设置战斗英雄对象
	/// </summary>
	public void SetBattleObj(GameObject obj,int pos,int objType)
	{
		// The type is written even when obj is null, so a slot can report a type without a model.
		Transform parent = transform.GetChild (pos).GetChild (0);
		parent.name = objType.ToString ();
		if (obj == null) {
			return;
		}
		obj.transform.SetParent (parent, false);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localEulerAngles = Vector3.zero;
	}
	/// <summary>
	/// 更换对象（将_dragObj的位置更换成target）
	/// </summary>
	public void Change(GameObject obj,GameObject target)
	{
		if (_dragObj == null) {
			return;
		}
		// Calls are ignored unless obj is the object being dragged, so contact between two idle
		// slots does not swap them.
		if (obj!=_dragObj) {
			return;
		}
		_isChange = true;
		SetObjPos (target, _posList [_dragIndex]);
		string tempID = target.name;
		target.name = _dragObj.name;
		_dragObj.name = tempID;
		_dragIndex = int.Parse (_dragObj.name);
	}

	Camera _renderCamera;
	float _cameraPosZ;
	bool _isChange = false;

	private void CreateRenderTexture()
	{
		RenderTexture tex = new RenderTexture (1024, 1024, 24);
		tex.antiAliasing = 2;
		tex.format = RenderTextureFormat.ARGB32;
		_renderCamera.targetTexture = tex;
	}

	void OnDestroy()
	{
		RenderTexture tex = _renderCamera.targetTexture;
		if (tex != null) {
			Destroy (tex);
		}
		_renderCamera.targetTexture = null;
	}

	/// <summary>
	/// 获取父节点
	/// </summary>
	public Transform GetParent(int i)
	{
		return transform.GetChild (i);
	}

	public RenderTexture GetTexture()
	{
		return _renderCamera.targetTexture;
	}
}
