using System;
using UnityEngine;
using UnityEngine.UI;

public class SpriteGraphic : MaskableGraphic
{
	public SpriteAsset m_spriteAsset;

	/// <summary>
	/// Falls back to the white texture when no asset or texture is set, so the graphic still
	/// renders.
	/// </summary>
	public override Texture mainTexture {
		get {
			
			if (m_spriteAsset == null)
				return s_WhiteTexture;
			if (m_spriteAsset.texSource == null)
				return s_WhiteTexture;

			return m_spriteAsset.texSource;
		}
	}

	[NonSerialized]
	private RectMask2D m_ParentMask;

	protected override void OnEnable ()
	{
		// This is done when the collection of child UIBehaviour components are recalculated.
		m_ShouldRecalculateStencil = true;

		// Find the Rect Mask that might be handling this graphic.
		UpdateClipParent();

		// Children components such as a Mask should be notified that the 
		// stencil state has changed.
		if (GetComponent<Mask>() != null)
			MaskUtilities.NotifyStencilStateChanged(this);
	}

	private void UpdateClipParent()
	{
		// A graphic that is unmaskable or inactive gets no clip parent, which also unregisters it
		// from its previous RectMask2D.
		var newParent = (maskable && IsActive()) ? MaskUtilities.GetRectMaskForClippable(this) : null;

		// if the new parent is different
		if (newParent != m_ParentMask && m_ParentMask != null)
		{
			m_ParentMask.RemoveClippable(this);
		}

		if (newParent != null)
			newParent.AddClippable(this);

		m_ParentMask = newParent;
	}

	/// <summary>
	/// Left empty, so dimension changes skip the base handling.
	/// </summary>
	protected override void OnRectTransformDimensionsChange ()
	{
		
	}

	public void UpdateMaterial(){
		base.UpdateMaterial();
	}

	// This function is called when the MaskableGraphic underneath the RectMask2D has been dirtied.
	public override void RecalculateClipping ()
	{
		UpdateClipParent();
	}

	public override void RecalculateMasking ()
	{
		// verify incase the graph is being recalculated rapidly and the RectMask is rebuilding the state but has not yet processed his children so we will be masked by stale state.
		m_ShouldRecalculateStencil = true;
	}
	
	/// <summary>
	/// Unregisters from the RectMask2D so it no longer lists this destroyed graphic.
	/// </summary>
	protected override void OnDestroy ()
	{
		base.OnDestroy();

		if (m_ParentMask != null)
			m_ParentMask.RemoveClippable(this);
	}

}
