// The look of the level.
public enum enCellTheme
{
	NewYork
}
