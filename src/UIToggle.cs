/*
 * Extends the Unity UI toggle. On entering the disabled state it fades child texts to half alpha
 * and turns off raycasts on child images. On leaving that state it sets them back to full alpha
 * and raycasting. OnPointerClick ignores non-left buttons, and it also ignores repeat clicks for
 * 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class UIToggle : Toggle {
	
	private bool isDisable = false;
	private bool isClick = false;
	private List<Text> _textList = new List<Text>();
	private List<Image> _imageList = new List<Image> ();
	
	protected override void DoStateTransition (SelectionState state, bool instant)
	{
		base.DoStateTransition (state, instant);

		// Acts only when the toggle crosses between disabled and any other state, so repeated
		// transitions on the same side do nothing.
		if ((isDisable && state != SelectionState.Disabled) || (!isDisable && state == SelectionState.Disabled))
		{
			// Child lists are gathered only when disabling, so enabling restores exactly the
			// children that were changed; images already not raycasting are never gathered and
			// stay off.
			if (!isDisable) 
			{
				_textList = GetTextList ();
				_imageList = GetImageList ();
			}
			
			for (int i = 0; i < _textList.Count; i++) 
			{
				Color color = _textList[i].color;
				// Enabling sets alpha to 1, not to each text's earlier alpha.
				_textList[i].color = state == SelectionState.Disabled? GetDisabledColor(color) : GetNormalColor(color);
			}

			for (int i = 0; i < _imageList.Count; i++) 
			{
				_imageList[i].raycastTarget = state == SelectionState.Disabled? false : true;
			}

			isDisable = state == SelectionState.Disabled? true : false;
		}
	}
	
	private List<Text> GetTextList()
	{
		Text []texts = GetComponentsInChildren<Text> ();
		
		List<Text> textList = new List<Text> ();
		for (int i = 0; i < texts.Length; i++) 
		{
			// A child text named lockMsg keeps its alpha.
			if (texts [i].name != "lockMsg") 
			{
				textList.Add (texts [i]);
			}
		}
		return textList;
	}
	
	private List<Image> GetImageList()
	{
		Image []images = GetComponentsInChildren<Image> ();
		
		List<Image> imageList = new List<Image> ();
		for (int i = 0; i < images.Length; i++) 
		{
			if (images [i].raycastTarget == true) 
			{
				imageList.Add (images [i]);
			}
		}
		return imageList;
	}

	private Color GetDisabledColor(Color color)
	{
		return new Color (color.r, color.g, color.b, 0.5f);
	}
	
	private Color GetNormalColor(Color color)
	{
		return new Color (color.r, color.g, color.b, 1f);
	}

	public override void OnPointerClick (UnityEngine.EventSystems.PointerEventData eventData)
	{
		// 防止快速对Toggle点击造成bug
		if (eventData.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) 
		{
			return;
		}
		
		// isClick blocks clicks until CancelClick, run by name through Invoke, clears it 0.3
		// seconds later.
		if (isClick) {
			return;
		}
		
		isClick = true;
		
		base.OnPointerClick (eventData);
		
		Invoke ("CancelClick", 0.3f);
	}
	
	private void CancelClick()
	{
		isClick = false;
	}
}
