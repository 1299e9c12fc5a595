// Stand-in for the kinds of the platform's native dialog (the platform is not available here).
public enum AVMsgBoxType
{
	OK,
	YES_NO,
}
