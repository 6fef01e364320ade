using UnityEngine;

/// <summary>
/// 原生消息
/// </summary>
public class NativeMessage : MonoBehaviour 
{

}
