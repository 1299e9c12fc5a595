// Stand-in for NGUI's UILabel (the plug-in is not available here): holds its text.
public class UILabel : UIWidget
{
	private string m_Text = "";

	public string text
	{
		get { return m_Text; }
		set { m_Text = value; }
	}
}
