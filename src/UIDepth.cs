using UnityEngine;

/// <summary>
/// UI depth setter (the type only; nothing uses its members).
/// </summary>
public class UIDepth : MonoBehaviour
{
}
