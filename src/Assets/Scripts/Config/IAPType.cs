/// <summary>
/// Index into AVAppConstants.InAppPurchases.
/// </summary>
public enum IAPType
{
	GEM_PACK_1,
	GEM_PACK_2,
	GEM_PACK_3,
	GEM_PACK_4,
	COIN_PACK_1,
	COIN_PACK_2,
	COIN_PACK_3,
	COIN_PACK_4,
	COIN_PACK_5,
	RESOURCE_PACK
}
