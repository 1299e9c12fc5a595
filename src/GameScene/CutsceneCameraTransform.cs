// The camera presets of the menus (see csGranRun.ApplyInstantCameraTransform).
public enum CutsceneCameraTransform
{
	MAIN_MENU_FIRST_PLAY,
	AGR2_MAINMENU
}
