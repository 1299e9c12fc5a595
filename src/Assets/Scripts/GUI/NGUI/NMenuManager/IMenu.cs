using UnityEngine;

/// <summary>
/// Base of every menu screen. NMenuManager shows and hides menus through it.
/// A menu is shown by activating its object and hidden by deactivating it.
/// </summary>
public class IMenu : MonoBehaviour
{
	public const float TWEEN_POSITION_TIME = 0.3f;

	private bool m_Showing = false;

	public virtual void Show()
	{
		m_Showing = true;
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		m_Showing = false;
		gameObject.SetActive(false);
	}

	public bool IsPanelShowing()
	{
		return m_Showing;
	}

	public virtual void OnBackButtonPressed()
	{
	}

	public virtual void StartCameraTransition()
	{
	}
}
