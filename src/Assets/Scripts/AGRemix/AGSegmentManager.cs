// Registry of the level segments loaded from JSON by AVSegmentLoader, one list per place in the level.
public class AGSegmentManager
{
	/// <summary>
	/// A named group of tiles with three float settings, TimeUntilNextAllowed and the minimum and
	/// maximum spawn distances, held exactly as they were read.
	/// </summary>
	public class AGSegment
	{
		public string Name;
		public AVTile[] Definitions;
		public float TimeUntilNextAllowed;
		public float MinSpawnDistance;
		public float MaxSpawnDistance;
	}

	/// <summary>
	/// Every list starts as an empty array, not null, so code can read Length or loop over it
	/// before any segments are loaded and simply sees zero entries.
	/// </summary>
	public static AGSegment[] CitySegments = new AGSegment[0];
	public static AGSegment[] ParkSegments = new AGSegment[0];
	public static AGSegment[] BoostSegments = new AGSegment[0];
	public static AGSegment[] GliderSegments = new AGSegment[0];
	public static AGSegment[] GliderSegments2 = new AGSegment[0];
	public static AGSegment[] FromParkTransitionSegments = new AGSegment[0];
	public static AGSegment[] FromCityTransitionSegments = new AGSegment[0];
	public static AGSegment[] MegaRampSegments = new AGSegment[0];
	public static AGSegment[] TutorialSegments = new AGSegment[0];

	public static bool HasSortedLists = false;
}
