/*
 * Returns the base folder for dynamic config data: the persistent data path on iPhone players,
 * otherwise Application.streamingAssetsPath. It also gives the constant folder name "Config".
 */
using UnityEngine;

public class ConfigPath 
{
	public static string DynamicPath
	{
		get
		{
			if (Application.platform.Equals(RuntimePlatform.IPhonePlayer))
			{
				return ResPath.PersistentDataPath;
			}
			else if (Application.platform.Equals(RuntimePlatform.WindowsPlayer))
			{
				return Application.streamingAssetsPath;
			}
			return Application.streamingAssetsPath;
		}
	}

	public static string ConstPath
	{
		get
		{
			return "Config";
		}
	}
}
