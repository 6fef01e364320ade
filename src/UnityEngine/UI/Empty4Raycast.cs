using UnityEngine;


namespace UnityEngine.UI
{
	public class Empty4Raycast : MaskableGraphic
	{
		protected Empty4Raycast()
		{
			useLegacyMeshGeneration = false;
		}

		#if UNITY_EDITOR
		public override Texture mainTexture
		{
			get
			{
				return s_WhiteTexture;
			}
		}
		#endif

		protected override void OnPopulateMesh(VertexHelper toFill)
		{
			toFill.Clear();
			return;
		}
	}
}
