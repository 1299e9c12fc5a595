// The kinds of obstacle a tile can hold (the "type" of an obstacle in the level JSON).
public enum AGObstacleType
{
	Barrier,
	Bench,
	Sign,
	Bus,
	Car,
	Banana,
	Water
}
