/*
 * Moves this object with a NavMeshAgent that Awake adds, in up to two legs counted by _count.
 * Search first heads to a child point with _count 0. On the first arrival Stop raises _count to 1,
 * fires OnArrive and heads to _target itself. On the second it stops, turns the object and fires
 * OnFinish. SearchPos starts at 1, so one arrival finishes it. Arrival checks begin only when
 * OnSearch runs 0.5 seconds after a search starts.
 */
using UnityEngine;
using RFramework;
using System;

public class NavAgent : MonoBehaviour {
	
	private NavMeshAgent _agent;
	private bool _isSearch;
	private Action OnFinish;
	private Action OnArrive;
	private Action OnDistance;
	private int _count;
	private Transform _target;
	private Transform _child;
	public float Radius;
    private bool isNpc;

    private bool isDef = false;

	void Awake () {
		_agent=gameObject.AddComponent<NavMeshAgent>();
		// Radius is read in Awake, so it must be set beforehand, as in the inspector; 0 means 0.5.
		_agent.radius = Radius != 0 ? Radius : 0.5f;
		_agent.height=2f;
		_agent.angularSpeed=360f;
		_agent.speed=12f;
		_agent.acceleration=80f;
		StopSearch ();
	}

	/// <summary>
	/// 设置角色参数
	/// </summary>
	public void SetAgent(float hightValue, float radiusValue, float speed)
	{
		if (_agent != null) {
			_agent.radius = radiusValue;
			_agent.height = hightValue;
			_agent.speed = speed;
		}
    }
	/// <summary>
	/// 设置寻路目标
	/// </summary>
	public void Search(Transform point,bool isTrue){
        isDef = isTrue;
        isNpc = false;
		_agent.enabled=true;
		_target = point;
		_count=0;
		_child = _target.GetChild(0);
		if (_child) {
			_agent.SetDestination (_child.position);
		}
		// Checks stay off until OnSearch runs, because remainingDistance can read low until the
		// new path is ready.
		_isSearch=false;
		Invoke("OnSearch",0.5f);
	}
    /// <summary>
    /// 寻找NPC位置
    /// </summary>
    /// <param name="target"></param>
    /// <param name="child"></param>
    public void Search(Transform target,Transform child)
    {
        isNpc = true;
        _agent.enabled = true;
        _target = target;
        _count = 0;
        _child = child;
        _agent.SetDestination(_child.position);
        _isSearch = false;
        Invoke("OnSearch", 0.5f);
    }
    /// <summary>
    /// 设置寻路目标
    /// </summary>
    public void SearchPos(Vector3 point)
	{
		_agent.enabled=true;
		// No target: the agent keeps its heading when it arrives.
		_target=null;
		_count=1;
		_agent.SetDestination (point);
		_isSearch=false;
		Invoke("OnSearch",0.5f);
	}
	/// <summary>
	/// 停止移动
	/// </summary>
	public void StopSearch(){
		_agent.enabled=false;
		_isSearch=false;
		_count=2;
	}

	void OnSearch(){
		// If StopSearch ran in the meantime, _count is 2 and the delayed call leaves checking off.
		if (_count < 2) {
			_isSearch=true;
		}
	}

	/// <summary>
	/// 添加事件回调
	/// </summary>
	/// <param name="finish">寻路完成回调.</param>
    /// <param name="arrive">达到目标回调</param>
    /// <param name="distance">距离回调</param>
	public void AddEvent(Action finish,Action arrive,Action distance)
	{
        OnFinish = finish;
        OnArrive = arrive;
        OnDistance = distance;
    }

	/// <summary>
	/// 停止寻路.
	/// </summary>
	public void Stop(){
		// Each call advances one leg: reaching 1 retargets the agent to _target, and reaching 2
		// ends the search.
		_count++;
		if (_count == 1) {
			if(OnArrive!=null)
			{
				OnArrive();
			}
			if(_target != null)
			{
				_agent.SetDestination (_target.position);
			}
		} else if (_count == 2){
			StopSearch();
            AdjustAngle();
			if(OnFinish != null)
			{
				OnFinish();
			}
		}
	}

	void AdjustAngle()
	{
		if (_target == null || _child == null) {
			return;
		}
		// The object turns to face from the child toward the target. Vector3.Angle is unsigned, so
		// the sign comes from x: (1,0,1) gives 45 and (-1,0,1) gives -45.
		Vector3 normal = _target.position - _child.position;
		float angleY = Vector3.Angle (Vector3.forward, normal);
		angleY = normal.x > 0 ? angleY : -angleY;
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, angleY, transform.eulerAngles.z);
	}

	void Update(){


        if (!_isSearch || _count >= 2) {
			return;
		}
		//当_count为0时，最少要走一段距离才算索引到位，防止目标传送导致
		float diatance = _count == 0 ? 0.2f : 0.01f;
        // The first leg toward an NPC ends within 12 units. isDef ends every leg within 6,
        // overriding the other thresholds.
        if (isNpc && _count == 0)
        {
            diatance = 12;
        }
        if (isDef) {
            diatance = 6;
        }
        // OnDistance fires on every frame spent within 15 units, not just once.
        if (!isDef && _agent.remainingDistance < 15f)
        {
            if (OnDistance != null)
            {
                OnDistance();
            }
        }

        if (_agent.remainingDistance < diatance){
			Stop();
		}
	}
}
