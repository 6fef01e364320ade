using UnityEngine;

/// <summary>
/// Channel message item (the type only; nothing uses its members).
/// </summary>
public class ChannelMessage : MonoBehaviour
{
}
