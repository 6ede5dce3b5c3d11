// Stand-in for Android Native's GooglePlayConnectionResult and its result code.
public enum GP_ConnectionResultCode
{
	SUCCESS,
	SIGN_IN_FAILED,
}

public class GooglePlayConnectionResult
{
	public GP_ConnectionResultCode code = GP_ConnectionResultCode.SUCCESS;

	public bool IsSuccess { get { return code == GP_ConnectionResultCode.SUCCESS; } }
}
