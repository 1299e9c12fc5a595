/// <summary>
/// Index into the AdColony zone lists of AVAppConstants.
/// </summary>
public enum Zones
{
	DOUBLE_COINS = 0,
	THOUSAND_COINS_VIDEO = 1,
	THOUSAND_COINS_VIDEO_2 = 2,
	THOUSAND_COINS_VIDEO_3 = 3,
	REWARDED_GEMS = 4
}
