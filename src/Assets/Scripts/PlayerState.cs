/// <summary>
/// The states a player can be in, from running to dying.
/// </summary>
public enum PlayerState
{
	Running,
	OnHill,
	MegaRamp,
	Halfpipe,
	BoostHelicopter,
	BoostHelicopterStart,
	Flying,
	DeathRocket,
	Grinding,
	Dying
}
