/// <summary>
/// Wraps SDKAndroidBridge.CallMethod and logs any exception instead of letting it propagate. It
/// returns true whether the call succeeded or not.
/// </summary>
public class SDKPlatformBridge
{
	public static bool SDKCallMethod (string methodName, params object[] args)
	{
		try
		{
			SDKAndroidBridge.CallMethod (methodName, args);
		}
		catch (System.Exception ex)
		{
			UnityEngine.Debug.Log(" exception " + ex);
		}
		return true;
	}
}
