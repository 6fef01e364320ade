/*
 * Extends the UI Button so that entering the Disabled state dims child texts to half alpha and
 * turns off raycasting on child images, and leaving it restores both. isDisable remembers the last
 * applied state, so the child work runs only on a change. The child lists are gathered afresh on
 * each switch into Disabled and reused on the switch back.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
public class UIButton : Button
{
    private bool isDisable = false;
    private List<Text> _textList= new List<Text>();
    private List<Image> _imageList= new List<Image>();

	protected override void DoStateTransition(SelectionState state, bool instant)
	{
		base.DoStateTransition(state, instant);

        // True only when the new state differs from the remembered one: disabled while marked
        // enabled, or any non-disabled state while marked disabled.
        if ((isDisable && state != SelectionState.Disabled) || (!isDisable && state == SelectionState.Disabled))
        {
            // Lists are gathered only when disabling, because GetImageList keeps images whose
            // raycastTarget is on. Gathering after disabling would find none to restore.
            if (!isDisable)
            {
                _textList = GetTextList();
                _imageList = GetImageList();
            }
            for(int i = 0; i < _textList.Count; i++)
            {
                if (_textList[i] != null)
                {
                    var color = _textList[i].color;
                    // Only alpha changes: 0.5 when disabled, 1 when enabled. A text whose alpha
                    // started below 1 therefore comes back fully opaque.
                    _textList[i].color = state== SelectionState.Disabled ? GetDisabledColor(color) : GetNormalColor(color);
                }
            }
            for (int i = 0; i < _imageList.Count; i++)
            {
                _imageList[i].raycastTarget = state != SelectionState.Disabled;
            }
            isDisable = (state == SelectionState.Disabled);
        }
    }

    private List<Text> GetTextList()
    {
        Text[] temp = GetComponentsInChildren<Text>();
        List<Text> tempList = new List<Text>();
        for(int i = 0; i < temp.Length; i++)
        {
            // Children named lockMsg keep their colour.
            if (temp[i].name != "lockMsg")
            {
                tempList.Add(temp[i]);
            }
        }
        return tempList;
    }

    private List<Image> GetImageList()
    {
        Image[] temp = GetComponentsInChildren<Image>();
        List<Image> tempList= new List<Image>();
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i].raycastTarget)
            {
                tempList.Add(temp[i]);
            }
        }
        return tempList;
    }

    private Color GetDisabledColor(Color color)
    {
        return new Color(color.r, color.g, color.b, 0.5f);
    }
    private Color GetNormalColor(Color color)
    {
        return new Color(color.r, color.g, color.b, 1.0f);
    }
}
