// The compass direction a level cell runs in.
public enum enCellDir
{
	North,
	East,
	South,
	West
}
