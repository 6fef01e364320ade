/*
 * Gives a slot a trigger collider. When another slot's collider enters, it asks the
 * ChangeBattlePos above to swap the two parent objects.
 */
using UnityEngine;

/// <summary>
/// 位置碰撞脚本
/// </summary>
public class PosCollider : MonoBehaviour 
{

	private GameObject parent;

	void Start () 
	{
	    if (this.gameObject.GetComponent<Collider> () == null) 
		{
			var boxColider = this.gameObject.AddComponent<BoxCollider> ();
			boxColider.isTrigger = true;
		}
		parent = this.gameObject.transform.parent.gameObject;
	}

	void OnTriggerEnter(Collider collider)
	{
		GameObject go = collider.transform.parent.gameObject;
		if (go == parent) {//不能是自己
			return;
		}
		// Change itself ignores the request unless this object's parent is the one being dragged.
		ChangeBattlePos changeBattlePos = transform.GetComponentInParent<ChangeBattlePos> ();
		if (changeBattlePos == null) {
			return;
		}
		changeBattlePos.Change (parent, go);
	}
}
