// Stand-in for the platform's native dialog (the platform is not available here): it holds the one open dialog until the host answers it.
using System;

public static class AVMsgBox
{
	private static bool m_Showing = false;
	private static string m_Title = null;
	private static string m_Message = null;
	private static AVMsgBoxType m_Type = AVMsgBoxType.OK;
	private static Action<AVMsgBoxResponse> m_Callback = null;

	public static string CurrentTitle
	{
		get { return m_Title; }
	}

	public static string CurrentMessage
	{
		get { return m_Message; }
	}

	public static AVMsgBoxType CurrentType
	{
		get { return m_Type; }
	}

	public static void Show(string title, string message, AVMsgBoxType type, Action<AVMsgBoxResponse> callback)
	{
		m_Showing = true;
		m_Title = title;
		m_Message = message;
		m_Type = type;
		m_Callback = callback;
	}

	public static bool IsShowingDialog()
	{
		return m_Showing;
	}

	// Host driver: closes the dialog, then calls its callback (which may open a new one).
	public static void Answer(AVMsgBoxResponse response)
	{
		Action<AVMsgBoxResponse> callback = m_Callback;
		Clear();
		if (callback != null)
		{
			callback(response);
		}
	}

	// Test driver: closes the dialog without an answer.
	public static void Clear()
	{
		m_Showing = false;
		m_Title = null;
		m_Message = null;
		m_Type = AVMsgBoxType.OK;
		m_Callback = null;
	}
}
