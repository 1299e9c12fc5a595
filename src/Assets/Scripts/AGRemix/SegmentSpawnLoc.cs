// Where in the level a segment may spawn (the "location" of a segment in the level JSON).
public enum SegmentSpawnLoc
{
	Anywhere,
	City,
	Park,
	Boost,
	Glider,
	Glider2,
	GliderOrBoost,
	TransitionFromPark,
	TransitionFromCity,
	TransitionGeneric,
	GliderStart,
	Tutorial
}
