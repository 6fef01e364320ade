/*
 * Draws a radar chart as a UI mesh. Each entry in values scales a point on an ellipse sized to the
 * RectTransform; the points are spaced evenly by angle and rotated by angleOffset. For each point,
 * OnPopulateMesh adds a filled quad to the next point, then an outline segment lineWidth thick in
 * lineColor. The filled quad reaches the centre, or forms a band inward to fillPercent when isFill
 * is off. Child transforms named "0", "1" and so on are moved to the matching points.
 */
using UnityEngine;
using System;


namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// UI Radar Chart 
    /// </summary>
    [AddComponentMenu("UI/Extensions/UIRadarChart")]
    public class UIRadarChart : MaskableGraphic
    {
        /// <summary>
        /// Each value scales its axis from the centre (0) to the ellipse edge (1).
        /// </summary>
        [Range(0, 1)]
        public float[] values;
        [Range(0, 360)]
        public float angleOffset;
        

        /// <summary>
        /// When true the quads reach the centre. When false they form a ring whose inner edge sits
        /// at fillPercent of the outer, so 0.8 leaves the inner 80% open.
        /// </summary>
        public bool isFill = true;
		[Range(0, 0.99f)]
        public float fillPercent = 0.8f;

        public Color lineColor = Color.white;
        public float lineWidth = 1f;
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Half the rect size gives the ellipse radii. Points are relative to the pivot, so the
            // chart fills the rect when the pivot is centred.
            Vector2 size = GetComponent<RectTransform>().rect.size / 2;
            vh.Clear();
            int count = values.Length;
            for (int i = 0; i < count; i++)
            {
                Transform va = transform.FindChild(i.ToString());
                Vector2 p1 = GetPoint(size, i) * values[i];
                if (va != null)
                {
                    va.localPosition = p1;
                }
                // p2 and p4 are the inner corners: the centre when filled, or the outer corners
                // scaled by fillPercent.
                Vector2 p2 = isFill ? Vector2.zero : p1 * fillPercent;
				// The last point wraps to point 0 to close the polygon.
				Vector2 p3 = i + 1 >= count ? GetPoint (size, 0) * (values [0]) : GetPoint (size, i + 1) * (values [i + 1]);
				Vector2 p4 = isFill ? Vector2.zero : p3  * fillPercent;
				vh.AddUIVertexQuad(GetQuad(p1, p2, p4, p3));
				// 在绘制一遍线
				Vector2 lineStart = p1;
				// The same wrap as p3, written with a modulo, so lineEnd equals p3.
				int index = (i + 1) % count;
				Vector2 lineEnd = GetPoint(size, index) * (values[index]);
				vh.AddUIVertexQuad(GetLine(lineStart, lineEnd));
            }
        }
        private UIVertex[] GetLine(Vector2 start, Vector2 end)
        {
            UIVertex[] verts = new UIVertex[4];
            Vector2[] uvs =
            {
                new Vector2(0,0),
                new Vector2(0,1),
                new Vector2(1,0),
                new Vector2(1,1),
            };
            Vector2 v = end - start;
            // (1, -x/y) is perpendicular to (x, y) because their dot product is zero. A horizontal
            // segment (y = 0) uses straight up instead.
            Vector2 v3 = v.y == 0 ? new Vector2(0, 1) : new Vector2(1, -v.x / v.y);
			v3.Normalize();
			// Shifting both ends by half the width each way gives a band lineWidth wide.
			v3 *= lineWidth / 2f;
			
            Vector2[] pos =
            {
                start + v3,
                end + v3,
                end - v3,
                start - v3,
            };
            for (int i = 0; i < 4; i++)
            {
                var vert = UIVertex.simpleVert;
                vert.color = lineColor;
                vert.position = pos[i];
                vert.uv0 = uvs[i];
                verts[i] = vert;
            }
            return verts;
        }
        private Vector2 GetPoint(Vector2 size, int i)
        {
            int count = values.Length;
            // Point i sits at i/count of a full turn plus angleOffset, so with 5 values point 2 is
            // at 144 degrees before the offset.
            float a = 360f / count * i + angleOffset;
            float sinA = Mathf.Sin(a * Mathf.Deg2Rad);
            float cosA = Mathf.Cos(a * Mathf.Deg2Rad);
            // x and y use separate radii, so a non-square rect gives an ellipse.
            return new Vector2(size.x * cosA, size.y * sinA);
        }
        private UIVertex[] GetQuad(params Vector2[] vertPos)
        {
            UIVertex[] verts = new UIVertex[4];
            Vector2[] uvs =
            {
                new Vector2(0,0),
                new Vector2(0,1),
                new Vector2(1,0),
                new Vector2(1,1),
            };
            for (int i = 0; i < 4; i++)
            {
                var vert = UIVertex.simpleVert;
                // Fill quads use the Graphic's color, while outline segments use lineColor.
                vert.color = color;
                vert.position = vertPos[i];
                vert.uv0 = uvs[i];
                verts[i] = vert;
            }
            return verts;
        }
    }
}
