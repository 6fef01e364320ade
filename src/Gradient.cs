/*
 * A UI mesh effect that colors each vertex of its graphic by height, blending bottomColor into
 * topColor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	[SerializeField]
	private Color32 topColor = Color.white;
	[SerializeField]
	private Color32 bottomColor = Color.black;
	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive()) {
			return;
		}
		// The vertices are read as a triangle list, recolored in place and written back as
		// triangles.
		var list = new List<UIVertex>();
		vh.GetUIVertexStream(list);
		var count = list.Count;
		ApplyGradient(list, 0, count);
		// The mesh is cleared first, so re-adding the list replaces the vertices instead of
		// duplicating them.
		vh.Clear();
		vh.AddUIVertexTriangleStream(list);
	}
	private void ApplyGradient(List<UIVertex> vertexList,int start,int end)
	{
		if (vertexList.Count == 0) {
			return;
		}
		// The lowest vertex gets bottomColor and the highest gets topColor.
		var minY = vertexList[0].position.y; // 最低顶点Y坐标
		var maxY = vertexList[0].position.y; // 最高顶点Y坐标
		for (var i = start; i < end; ++i) 
		{
			var v = vertexList[i];
			var y = v.position.y;

			if (y > maxY)
				maxY = y;
			else if (y < minY)
				minY = y;
		}

		var uiElementHeight = maxY - minY;
		for (var i = start; i < end; ++i) 
		{
			var v = vertexList[i];
			// With minY 0 and maxY 100, a vertex at y 25 gets the color a quarter of the way from
			// bottomColor to topColor.
			v.color = Color32.Lerp(bottomColor, topColor, (v.position.y - minY) / uiElementHeight);
			vertexList[i] = v;
		}
	}
}
