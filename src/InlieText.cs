using UnityEngine.UI;

/// <summary>
/// Text with inline sprites (the type only; nothing uses its members).
/// </summary>
public class InlieText : Text
{
}
