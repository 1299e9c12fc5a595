// Stand-in for UnityEngine's Camera (the engine is not available here).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first camera in the scene tagged "MainCamera", else the first camera.
		public static Camera main
		{
			get
			{
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				foreach (Object found in cameras)
				{
					Camera camera = (Camera)found;
					if (camera.gameObject.tag == "MainCamera")
					{
						return camera;
					}
				}
				return cameras.Length > 0 ? (Camera)cameras[0] : null;
			}
		}
	}
}
