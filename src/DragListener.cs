using UnityEngine;

/// <summary>
/// Drag listener (the type only; nothing uses its members).
/// </summary>
public class DragListener : MonoBehaviour
{
}
