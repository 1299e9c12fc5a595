// Lays coins along the arc of a jump; only its JumpType (the "JumpType" of a coin curve in the level JSON) is used.
public class CoinCurveGenerator
{
	public enum JumpType
	{
		Small,
		Big,
		Ramp
	}
}
