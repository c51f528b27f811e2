/// <summary>
/// Five alert kinds, numbered 0 to 4, marked with CustomLuaClassAttribute.
/// </summary>
[CustomLuaClassAttribute]
public enum AlertEvent
{
	alert_msg,
	alert_yn,
	alert_error,
	alert_Tip,
    alert_errorcode, 
}
