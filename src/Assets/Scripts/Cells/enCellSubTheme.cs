// The part of the level theme the player is in.
public enum enCellSubTheme
{
	City,
	Park
}
