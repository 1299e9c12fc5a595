/// <summary>
/// Result of CanSpendAmountAndPurchase; YES means the coins have already been deducted.
/// </summary>
public enum CanPurchase
{
	YES,
	NO
}
