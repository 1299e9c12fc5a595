using System;

/// <summary>
/// One entry of the in-app catalogue: its text, the store's price and what buying it gives.
/// </summary>
public class AVInAppPurchase
{
	public string Display;
	public string Price = "";

	public event Action OnBought;

	public AVInAppPurchase(string display)
	{
		Display = display;
	}

	public void Bought()
	{
		if (OnBought != null)
		{
			OnBought();
		}
	}
}
