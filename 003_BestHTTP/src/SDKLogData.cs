/*
 * Builds analytics events as JSON and sends them through SDKPlatformBridge under the OnLogData
 * method, with a SDKLogInterface type code. Each public method creates a new JsonObject, adds
 * event fields plus the player fields from SetPlayerInfo, serializes it and passes it to LogData.
 * Names come from config tables read with DATA.GetItemsByFilename. Mission, stage and act events
 * share the state codes 0 start, 1 completed and 2 failed.
 */
using System.Collections.Generic;

[CustomLuaClass]
public class SDKLogData
{
	public const int RMB = 1;
	/// <summary>
	/// These values are written into the missionState, stageState and actState fields.
	/// </summary>
	public const int STATE_START = 0;
	public const int STATE_COMPLETED = 1;
	public const int STATE_FAILED = 2;

	public static void MissionStart (int missionId)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetPlayerInfo (hashtable);
		SetMissionInfo (hashtable, missionId, SDKLogData.STATE_START);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Mission, jsonStr);
	}
	
	public static void MissionCompleted (int missionId)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetPlayerInfo (hashtable);
		SetMissionInfo (hashtable, missionId, SDKLogData.STATE_COMPLETED);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Mission, jsonStr);
	}
	
	public static void MissionFailed (int missionId, string reason = null)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		// The "reason" key is present only when a reason is given.
		if (reason != null) {
			hashtable.Add ("reason", reason);
		}
		SetPlayerInfo (hashtable);
		SetMissionInfo (hashtable, missionId, SDKLogData.STATE_FAILED);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Mission, jsonStr);
	}
	
	/// <summary>
	/// Logged under the Purchase type; priceVirtualCurrency is 0 unless passed.
	/// </summary>
	public static void AddItem (int itemId, int number, int source, int priceVirtualCurrency = 0)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		hashtable.Add ("priceVirtualCurrency", priceVirtualCurrency);
		SetItemInfo (hashtable, itemId, number, source);
		SetPlayerInfo (hashtable);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Purchase, jsonStr);
	}
	
	/// <summary>
	/// Same item fields as AddItem, but logged under the Use type and without a price.
	/// </summary>
	public static void UsetItem (int itemId, int number, int source)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetItemInfo (hashtable, itemId, number, source);
		SetPlayerInfo (hashtable);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Use, jsonStr);
	}
	
	public static void StageStart (int stageId, SDKLogStageType stageType) 
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetStageInfo (hashtable, stageId, STATE_START, stageType);
		SetPlayerInfo (hashtable);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Stage, jsonStr);
	}
	
	public static void StageCompleted (int stageId, SDKLogStageType stageType)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetStageInfo (hashtable, stageId, STATE_COMPLETED, stageType);
		SetPlayerInfo (hashtable);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Stage, jsonStr);
	}
	
	public static void StageFailed (int stageId, SDKLogStageType stageType)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetStageInfo (hashtable, stageId, STATE_FAILED, stageType);
		SetPlayerInfo (hashtable);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Stage, jsonStr);
	}
	
	/// <summary>
	/// Chooses the config table from the stage type, and stageId serves as both the logged id and
	/// the config key. An unrecognized type or a missing entry leaves the fallback placeholder name
	/// as stageName.
	/// </summary>
	private static void SetStageInfo (SimpleJson.JsonObject hashtable, int stageId, int state, SDKLogStageType stageType)
	{
		hashtable.Add ("stageState", state);
		hashtable.Add ("stageId", stageId);
		string fileName = null;
		switch (stageType)
		{
			case SDKLogStageType.CityDungeon:
				fileName = "city_dungeon";
				break;
			case SDKLogStageType.Chaos:
				fileName = "chaos_dun";
				break;
			case SDKLogStageType.BigChannel:
				fileName = "channel_dun";
				break;
		}

		object config = fileName == null ? null : GetConfigById(stageId, fileName);
		string stageName = "未知";
		if (config != null)
		{
			switch (stageType)
			{
				case SDKLogStageType.CityDungeon:
					stageName = (config as City_dungeonData).name;
					break;
				case SDKLogStageType.Chaos:
					stageName = (config as Chaos_dunData).name;
					break;
				case SDKLogStageType.BigChannel:
					stageName = (config as Channel_dunData).name;
					break;
			}
		}
		hashtable.Add ("stageName", stageName);
	}

	public static void ActStart (int actId, string actName)
	{
		SetActInfo(actId, STATE_START, actName);
	}

	public static void ActCompleted (int actId, string actName)
	{
		SetActInfo(actId, STATE_COMPLETED, actName);
	}

	public static void ActFailed (int actId, string actName)
	{
		SetActInfo(actId, STATE_FAILED, actName);
	}

	/// <summary>
	/// Shared by the three Act methods, which differ only in the state code passed.
	/// </summary>
	private static void SetActInfo (int actId, int state, string actName) {
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		hashtable.Add ("actId", actId);
		hashtable.Add ("actState", state);
		hashtable.Add ("actName", actName);
		SetPlayerInfo (hashtable);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Act, jsonStr);
	}

	public static void CreateUser ()
	{
		int level = GlobalData.PlayerVo.Level;
		if(level < 1)
		{
			level = 1;
		}
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetPlayerInfo (hashtable);
		// Here "userName" carries the player id, while Chat fills the same key with playerName.
		hashtable.Add ("userName", GlobalData.PlayerVo.playerId);
		hashtable.Add ("serverId", GlobalData.LoginVo.LastServerId);
		hashtable.Add ("serverName", GlobalData.LoginVo.LastServerName);

		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.CreateUser, jsonStr);
	}
	
	public static void Reward (int virtualCurrency, int source)
	{
		Dictionary<int, object> diamondRewardReasonTable = (Dictionary<int, object>) DATA.GetItemsByFilename("diamond_reward_reason");
		// Sources 1 and 2 are never logged, and neither is any source missing from
		// "diamond_reward_reason"; for the rest, "reason" is that entry's detail text.
		if (source != 1 &&
		    source != 2 &&
		    diamondRewardReasonTable.ContainsKey(source))
		{
			Diamond_reward_reasonData configData = (Diamond_reward_reasonData)diamondRewardReasonTable[source];
			SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
			hashtable.Add ("virtualCurrencyAmount", virtualCurrency);
			string reason = configData.detail;
			hashtable.Add ("reason", reason);
			hashtable.Add ("source", source);
			SetPlayerInfo (hashtable);
			string jsonStr = hashtable.ToString();
			LogData (SDKLogInterface.Reward, jsonStr);
		}
	}
	
	public static void InteractSystemModel (string modelName, int action)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetPlayerInfo (hashtable);
		hashtable.Add ("interactId", "useGameSystem");
		hashtable.Add ("targetType", "1");
		// Action 1 logs "open"; any other value logs "close".
		hashtable.Add ("targetCode", action == 1 ? "open" : "close");
		hashtable.Add ("targetInfo", modelName);
		hashtable.Add ("detail", "游戏中各个系统使用情况");
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Interact, jsonStr);
	}
	
	public static void Chat (string chatContent, int chatChannel)
	{
		SimpleJson.JsonObject hashtable = new SimpleJson.JsonObject();
		SetPlayerInfo (hashtable);
		hashtable.Add ("userName", GlobalData.PlayerVo.playerName);
		hashtable.Add ("serverId", GlobalData.LoginVo.LastServerId);
		hashtable.Add ("serverName", GlobalData.LoginVo.LastServerName);
		hashtable.Add ("chatContent", chatContent);
		hashtable.Add ("chatChannel", chatChannel);
		string jsonStr = hashtable.ToString();
		LogData (SDKLogInterface.Chat, jsonStr);
	}
	
	/// <summary>
	/// 任务
	/// </summary>
	private static void SetMissionInfo(SimpleJson.JsonObject hashtable, int missonId, int state)
	{
		// The mission name comes from the mission manager's record for the id.
		TaskData vo = GlobalData.MissionDataMng.GetMissionById (missonId);
		hashtable.Add ("missionId", missonId);
		hashtable.Add ("missionName", vo.name);
		hashtable.Add ("missionState", state);
	}
	
	/// <summary>
	/// 道具
	/// </summary>
	private static void SetItemInfo(SimpleJson.JsonObject hasttable, int itemId, int number, int source)
	{
		object itemConfigVo = GetConfigById(itemId, "item");
		hasttable.Add ("itemId", itemId);
		// "consume" defaults to the source number as text, e.g. 7 becomes "7", and is replaced by
		// the reason table's info when "item_reward_reason" has that source.
		string registeItemConfigID = string.Empty + source;
		string itemName = string.Empty;
		if (itemConfigVo != null)
		{
			ItemData itemData = (ItemData)itemConfigVo;
			itemName = itemData.name;
		}
		
		object itemRewardReasonConfigVo = GetConfigById(source, "item_reward_reason");
		if (itemRewardReasonConfigVo != null)
		{
			registeItemConfigID = (itemRewardReasonConfigVo as Item_reward_reasonData).info; 
		}
		hasttable.Add ("itemName", itemName);
		hasttable.Add ("consume", registeItemConfigID);
		// Counts below 1 are logged as 1, e.g. 0 or -3 become 1.
		hasttable.Add ("number", number < 1 ? 1 : number);
		hasttable.Add ("source", source);
	}
	
	/// <summary>
	/// Adds userId, userLevel and userVipLevel, with level clamped to at least 1 and VIP level to
	/// at least 0. JsonObject.Add throws on a duplicate key, so callers must not add these keys
	/// themselves.
	/// </summary>
	private static void SetPlayerInfo (SimpleJson.JsonObject hasttable)
	{
		hasttable.Add ("userId", GlobalData.PlayerVo.playerId);
		hasttable.Add ("userLevel", GlobalData.PlayerVo.Level > 0 ? GlobalData.PlayerVo.Level : 1);
		hasttable.Add ("userVipLevel", GlobalData.VipMng.CurrentVipLevel >= 0 ? GlobalData.VipMng.CurrentVipLevel : 0);
	}
	
	/// <summary>
	/// Returns the entry for cfgId in the named table, or null when the table or the key is
	/// missing.
	/// </summary>
	private static object GetConfigById (int cfgId, string confName) 
	{
		object dictionaryObj = DATA.GetItemsByFilename(confName);
		if (dictionaryObj != null){
			Dictionary<int, object> dic = dictionaryObj as Dictionary<int , object>;
			if (dic.ContainsKey(cfgId)){
				return dic[cfgId];
			}
		}
		return null;
	}
	
	private static void LogData (int type, string json)
	{
		// The bool returned by SDKCallMethod is not checked.
		SDKPlatformBridge.SDKCallMethod (SDKCallMethodName.LOGDATA, type, json);
	}
}
