/// <summary>
/// Constants for the SDK bridge: method names accepted by SDKAndroidBridge.CallMethod,
/// user-interface codes, and the log type codes SDKLogData sends with OnLogData.
/// </summary>
public class SDKCallMethodName
{
	/// <summary>
	/// Each value is passed verbatim as the Java static method name, so it must match a case in
	/// SDKAndroidBridge.CallMethod. START and FOCUS match cases there that return without calling
	/// anything.
	/// </summary>
	public const string CDN = "OnCDN";
	public const string PAY = "OnPay";
	public const string LOGIN = "OnLogin";
	public const string LOGOUT = "OnLogout";
	public const string START = "OnStart";
	public const string EXIT = "OnExit";
	public const string FOCUS = "OnFocus";
	public const string REPORT = "OnReport";
	public const string LOGDATA = "OnLogData";
	public const string USER_INTERFACE = "OnUserInterface";
	public const string KEY_DOWN = "OnKeyDown";
	public const string LOCAL_NOTIFICATION = "OnLocalNotification";
}

public class SDKUserInterface
{
	public const int GameBBS = 1;
	public const int UserCenter = 2;
	public const int GameGM = 3;
	public const int SwitchAccount = 4;
	public const int Share = 5;
	public const int AppUpdate = 10000;
}

public class SDKLogInterface
{
	/// <summary>
	/// Within SDKLogData, AddItem sends Purchase and UsetItem sends Use; the other codes are each
	/// sent by the method of the same topic.
	/// </summary>
	public const int Charge = 2;		//充值
	public const int Reward = 3;		//奖励
	public const int Use = 4;			//消费
	public const int Mission = 5;		//任务
	public const int Purchase = 6;		//购买
	public const int Stage = 7;			//关卡
	public const int Interact = 8;		//互动
	public const int CreateUser = 9;	//创建角色
	public const int Chat = 10;			//聊天
	public const int Act = 11;			//玩法
}
