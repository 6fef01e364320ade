/*
 * Serializable sprite data: an asset pairing a source texture with per-sprite entries, plus tag
 * records and inline mesh data (positions, vertices, UVs, triangles).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SpriteTagInfor{
	public string name;
	public int index;
	public Vector2 size;
	public int Length;
}

[Serializable]
public class InlineSpriteInfor{
	public Vector3 textpos;
	public Vector3[] vertices;
	public Vector2[] uv;
	public int[] triangles;
}

/// <summary>
/// Deriving from ScriptableObject lets this be stored as a project asset.
/// </summary>
public class SpriteAsset : ScriptableObject
{
	public Texture texSource;
	public List<SpriteInfor> listSpriteInfor;
}

[Serializable]
public class SpriteInfor{
	public int ID;
	public string name;
	public Vector2 pivot;
	public Rect rect;
	public Sprite sprite;
}
