// The power-ups a tile can hold (the "type" of a power-up in the level JSON).
public enum PowerUpType
{
	Magnet,
	DoubleJump,
	ScoreMultiplier,
	CoinMultiplier,
	Glider,
	Jetpack
}
