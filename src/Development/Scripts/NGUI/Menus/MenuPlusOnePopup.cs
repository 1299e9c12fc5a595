/*
 * Shows a popup that asks AVGooglePlayInterface to display its plus-one control when the menu
 * opens. Closing it, by the close button or the device back button, goes through
 * BackButtonOnClick. That handler acts only while the panel is showing and no hide is running,
 * then hides the control and pops the menu.
 */
using UnityEngine;
using System.Collections;
using System;
using KC;

public class MenuPlusOnePopup : IMenu 
{
	public tk2dUIItem CloseButton;
    public GameObject Holder;
    Vector3 startScale = new Vector3(1, 1, 1);

	void Start ()
	{
		CloseButton.OnClick += BackButtonOnClick;
	}
	
	public override void Show()
	{
        base.Show();
        ResetForAnimation();
        StartCoroutine(AnimatedShow());
		AVGooglePlayInterface.ShowPlusOne();
	}

    bool isAnimating = false;

    IEnumerator AnimatedShow()
    {
        isAnimating = true;
        isAnimating = false;
        yield return 0;
    }

    void ResetForAnimation()
    {
    }

    public IEnumerator AnimatedHide(System.Action finishAction)
    {
        isAnimating = true;

        isAnimating = false;
        finishAction();

        yield return 0;
    }

	void BackButtonOnClick ()
	{
        if (!isAnimating && IsPanelShowing())
        {
            // The hide coroutine calls its callback before its first yield, so HidePlusOne and
            // PopMenu run in the same frame as the click.
            StartCoroutine(AnimatedHide(() =>
            {
                AVGooglePlayInterface.HidePlusOne();
                NMenuManager.Manager.PopMenu();
            }));
        }
	}

    public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}
}
