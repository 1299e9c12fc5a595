// Level editor switch: when IsInTestingMode is true the loaders read the editor's tempeditorfile_*.json files.
public class REMain
{
	public static bool IsInTestingMode = false;
}
