using System;
using UnityEngine;

public delegate void BtnEventHandle(System.Object sender, EventArgs e);

/// <summary>
/// On each button: raises onTouchUpInside when the button is tapped (NGUI's OnClick message).
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
	public event BtnEventHandle onTouchUpInside;

	void OnClick()
	{
		if (onTouchUpInside != null)
		{
			onTouchUpInside(this, EventArgs.Empty);
		}
	}
}
