// Stand-in for the answers of the platform's native dialog (the platform is not available here).
public enum AVMsgBoxResponse
{
	YES,
	NO,
	OK,
}
