// The kinds of level cell (the "Type" of a tile in the level JSON).
public enum enCellType
{
	Run,
	Broken_Bridge,
	Mega_Ramp,
	Halfpipe,
	Hill,
	Glide,
	Boost
}
