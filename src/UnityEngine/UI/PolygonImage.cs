/*
 * Replaces a Simple Image's four-vertex quad with the sprite's own tight mesh, so areas outside
 * the sprite outline are not drawn. ModifyMesh maps each sprite vertex from sprite-bounds space
 * into the rect's corners, keeps the sprite's UVs and triangle indices, and swaps them into the
 * VertexHelper. In every other case the mesh is left as it was.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/PolygonImage", 16)]
	[RequireComponent(typeof(Image))]
	public class PolygonImage : BaseMeshEffect
	{
        private RectTransform rectTransform;
        private Image image;
		protected PolygonImage()
		{
		}

		/// <summary>
		/// Scratch buffers shared by all instances and overwritten on each call. UIVertex is a
		/// struct, so each Add copies vertice and reusing it carries nothing over.
		/// </summary>
		private static Vector3[] fourCorners = new Vector3[4];
        private static UIVertex vertice = new UIVertex();

        public override void ModifyMesh(VertexHelper vh)
		{
			if (!this.isActiveAndEnabled)
			{
				return;
			}
            if (rectTransform == null)
            {
                rectTransform = base.GetComponent<RectTransform>();
            }
            if (image == null)
            {
                image = base.GetComponent<Image>();
            }
            if (image.type != Image.Type.Simple)
            {
                return;
            }
            var sprite = image.overrideSprite;
            // Six indices means the sprite mesh is already a two-triangle rectangle, so there is
            // nothing to replace.
            if (sprite == null || sprite.triangles.Length == 6)
            {
                return;
            }
            // Only an untouched single quad is replaced; a mesh already reshaped by another effect
            // is skipped.
            if (vh.currentVertCount != 4)
            {
                return;
            }
            rectTransform.GetLocalCorners(fourCorners);
            int verticesCount = sprite.vertices.Length;
            List<UIVertex> verticeList = new List<UIVertex>(verticesCount);
            Vector2 spriteCenter = sprite.bounds.center;
            // Reciprocal of the bounds size, so a vertex's offset from the centre becomes a 0 to 1
            // fraction. A vertex on the right edge gives u = 0.5 + 0.5 = 1.
            Vector2 dimen = new Vector2(1 / sprite.bounds.size.x, 1 / sprite.bounds.size.y);
            for (int i = 0; i < verticesCount; i++)
            {
                float u = (sprite.vertices[i].x - spriteCenter.x) * dimen.x + 0.5f;
                float v = (sprite.vertices[i].y - spriteCenter.y) * dimen.y + 0.5f;
                // Local corners 0 and 2 are bottom-left and top-right, so lerping between them
                // places the vertex inside the rect.
                vertice.position = new Vector2(Mathf.Lerp(fourCorners[0].x, fourCorners[2].x, u), Mathf.Lerp(fourCorners[0].y, fourCorners[2].y, v));
                vertice.color = image.color;
                vertice.uv0 = sprite.uv[i];
                verticeList.Add(vertice);
            }
            verticesCount = sprite.triangles.Length;
            List<int> triangleList = new List<int>(verticesCount);
            for (int i = 0; i < verticesCount; i++)
            {
                triangleList.Add(sprite.triangles[i]);
            }
            vh.Clear();
            vh.AddUIVertexStream(verticeList, triangleList);
        }
	}
}
