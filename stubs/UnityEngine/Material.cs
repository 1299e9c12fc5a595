// Stand-in for UnityEngine's Material (the engine is not available here): keeps the float properties set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			m_Floats[propertyName] = value;
		}
	}
}
