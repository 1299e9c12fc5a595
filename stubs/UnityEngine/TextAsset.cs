// Stand-in for UnityEngine's TextAsset (the engine is not available here).
namespace UnityEngine
{
	public class TextAsset : Object
	{
		private string m_Text;

		internal TextAsset(string text)
		{
			m_Text = text;
		}

		public string text
		{
			get { return m_Text; }
		}
	}
}
