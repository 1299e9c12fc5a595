using System.IO;

namespace TorriRo.IO
{
	// File helpers; paths are relative to the current folder.
	public static class AVFile
	{
		public static string ReadAllText(string path)
		{
			return File.ReadAllText(path);
		}
	}
}
