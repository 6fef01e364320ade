using UnityEngine;

/// <summary>
/// Chat message item (the type only; nothing uses its members).
/// </summary>
public class ChatMessage : MonoBehaviour
{
}
