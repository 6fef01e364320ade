using UnityEngine;

/// <summary>
/// Effect event component (the type only; nothing uses its members).
/// </summary>
public class EffectEvent : MonoBehaviour
{
}
