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
		// The stream is a triangle list, six vertices per quad, so it has to be written back with
		// AddUIVertexTriangleStream.
		var list = new List<UIVertex>();
		vh.GetUIVertexStream(list);
		var count = list.Count;
		ApplyGradient(list, 0, count);
		vh.Clear();
		vh.AddUIVertexTriangleStream(list);
	}
	private void ApplyGradient(List<UIVertex> vertexList,int start,int end)
	{
		if (vertexList.Count == 0) {
			return;
		}
		// Despite the names, topY ends as the smallest y and bottomY as the largest. The lowest
		// vertex gets bottomColor and the highest gets topColor.
		var topY = vertexList[0].position.y; // 上部顶点Y坐标
		var bottomY = vertexList[0].position.y; // 底部顶点Y坐标
		for (var i = start; i < end; ++i) 
		{
			var v = vertexList[i];
			var y = v.position.y;

			if (y > bottomY)
				bottomY = y;
			else if (y < topY)
				topY = y;
		}

		var uiElementHeight = bottomY - topY;
		for (var i = start; i < end; ++i) 
		{
			var v = vertexList[i];
			v.color = Color32.Lerp(bottomColor, topColor, (v.position.y - topY) / uiElementHeight);
			vertexList[i] = v;
		}
	}
}
