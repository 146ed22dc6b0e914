/*
 * A Button whose ColorTint transition fades every Graphic under it, not only targetGraphic, so
 * several backgrounds change colour together.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 多个图片按钮, 让多个背景跟随按钮状态改变颜色
/// </summary>
public class MultiImageButton : Button 
{
	UnityEngine.UI.Graphic[] m_graphics;

	/// <summary>
	/// The graphics component if Button Transition selects ColorTint.
	/// </summary>
	protected Graphic[] Graphics
	{
		get
		{
			// Children are collected once, on first use, so graphics added later are not tinted.
			if (m_graphics == null)
			{
				m_graphics = transform.GetComponentsInChildren<Graphic>();
			}
			return m_graphics;
		}
	}



	protected override void DoStateTransition(SelectionState state, bool instant)
	{
		Color color;
		switch (state)
		{
		case SelectionState.Normal:
			color = this.colors.normalColor;
			break;
		case SelectionState.Highlighted:
			color = this.colors.highlightedColor;
			break;
		case SelectionState.Pressed:
			color = this.colors.pressedColor;
			break;
		case SelectionState.Disabled:
			color = this.colors.disabledColor;
			break;
		// States not listed above fall back to black.
		default:
			color = Color.black;
			break;
		}
		if (base.gameObject.activeInHierarchy)
		{
			switch (this.transition)
			{
			case Transition.ColorTint:
				{
					// ColorTint tints every child graphic; other transitions work as on a stock button.
					ColorTween(color * this.colors.colorMultiplier, instant);
					break;
				}
			default:
				base.DoStateTransition(state, instant);
				break;
			}
		}
	}

	void ColorTween(Color targetColor, bool instant)
	{
		// targetGraphic must still be set even though it is not tinted directly; without it no
		// graphic changes colour.
		if (targetGraphic == null)
			return;
		
		foreach (var item in Graphics)
		{
			// Instant transitions use a zero duration. The two true flags ignore timeScale and
			// fade alpha along with colour.
			item.CrossFadeColor(targetColor, instant ? 0f : colors.fadeDuration, true, true);
		}

		
	}
}
