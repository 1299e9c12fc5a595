/// <summary>
/// Kinds of mission progress; AddProgress only credits a mission whose Type matches.
/// </summary>
public enum MissionType
{
	CollectCoins,
	PickupWithMagnet,
	PickupWithCoinMultiplier,
	PickupWithGlider,
	RunDistance,
	DistanceWithoutPowerup,
	DistanceWithoutCoins,
	DistanceWithBMX,
	DistanceWithChopper,
	GainPoints,
	GainPointsWithMultiplier,
	PurchaseAnItem
}
