// Stand-in for UnityEngine's Gizmos (the engine is not available here): lines drawn are recorded for the tests.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static List<Vector3[]> Lines = new List<Vector3[]>();

		static Gizmos()
		{
			color = Color.white;
		}

		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Lines.Add(new Vector3[] { from, to });
		}
	}
}
