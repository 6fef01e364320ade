/*
 * Gives a UI element press feedback by scaling it through its TweenScale. Awake registers the
 * handlers on the object's EventTriggerListener, then disables the TweenPosition, TweenRotation
 * and TweenScale components on the same object, so all three must be present. The tween plays
 * forward when a press starts or a held pointer comes back in, and in reverse when the held
 * pointer leaves or is released inside. m_isDown and m_isEnter pair each forward play with one
 * reverse.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	private EventTriggerListener mListener;
	protected TweenPosition mTweenPosition;
	protected TweenRotation mTweenRotation;
	protected TweenScale mTweenScale;

	private bool m_isDown = false;
	private bool m_isEnter = false;

	/// <summary>
	/// Bind has to run before Init, because Init uses the tween references that Bind fetches.
	/// </summary>
	public void Awake()
    {
		Bind ();
		Init ();
	}

	protected void Bind()
    {
		mListener = EventTriggerListener.Get (gameObject);;
		mListener.onClickList.Add (OnClick);
		mListener.onDownList.Add (OnDown);
		mListener.onEnterList.Add (OnEnter);
		mListener.onExitList.Add (OnExit);
		mListener.onUpList.Add (OnUp);
		mListener.onSelectList.Add (Selecting);
		mTweenPosition = gameObject.GetComponent<TweenPosition>();
		mTweenRotation = gameObject.GetComponent<TweenRotation> ();
		mTweenScale = gameObject.GetComponent<TweenScale>();
	}

	public void Init()
    {
		mTweenPosition.enabled = false;
		mTweenRotation.enabled = false;
		mTweenScale.enabled = false;

		m_isDown = false;
		m_isEnter = false;
	}

	public void OnClick(GameObject go)
    {

	}

	public void OnDown(GameObject go)
    {
		// Only the first down plays forward, so a repeated down while held does not restart the
		// tween.
		if (!m_isDown) {
			mTweenScale.Play (true);
		}
		m_isDown = true;
		m_isEnter = true;
	}

	public void OnEnter(GameObject go)
    {
		// Coming back in while still held replays the press scale, mirroring the reverse played in
		// OnExit.
		if (m_isDown && !m_isEnter) {
			mTweenScale.Play (true);
		}
		m_isEnter = true;
	}

	public void OnExit(GameObject go)
    {
		if (m_isDown && m_isEnter) {
			mTweenScale.Play (false);
		}
		m_isEnter = false;
	}

	public void OnUp(GameObject go)
    {
		// The reverse is skipped when the pointer already left, because OnExit played it then.
		if (m_isDown && m_isEnter) {
			mTweenScale.Play (false);
		}
		m_isDown = false;
		m_isEnter = false;
	}

	public void Selecting(GameObject go, bool isSelect)
    {

	}

	/// <summary>
	/// Takes out the same handlers so the listener stops calling into this component once it is
	/// destroyed.
	/// </summary>
	protected void OnDestroy()
	{
		mListener.onClickList.Remove (OnClick);
		mListener.onDownList.Remove (OnDown);
		mListener.onEnterList.Remove (OnEnter);
		mListener.onExitList.Remove (OnExit);
		mListener.onUpList.Remove (OnUp);
		mListener.onSelectList.Remove (Selecting);
	}
}
