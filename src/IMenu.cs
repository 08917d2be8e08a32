using UnityEngine;

/// <summary>
/// Base of every menu. The menu manager shows and hides menus through it; a plain menu goes back
/// (pops itself) on the device back key.
/// </summary>
public class IMenu : MonoBehaviour
{
	public const float TWEEN_POSITION_TIME = 0.5f;

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	public virtual void OnBackButtonPressed()
	{
		NMenuManager.Manager.PopMenu();
	}
}
