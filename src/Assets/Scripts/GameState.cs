/// <summary>
/// Whether the menus show, a run plays, or a run is paused.
/// </summary>
public enum GameState
{
	Menu,
	Playing,
	Pause
}
