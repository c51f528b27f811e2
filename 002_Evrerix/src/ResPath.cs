using UnityEngine;

/// <summary>
/// Where the game's resources lie under Resources/: folder paths end with a slash, so a name is appended.
/// </summary>
public static class ResPath
{
    public const string EffectsPath = "Effects/";
    public const string BattlePrefabPath = "Prefabs/Battle/";
    public const string CommonPrefabPath = "Prefabs/Common/";
    public const string FriendPrefabPath = "Prefabs/Friend/";
    public const string EmailItem = "Prefabs/Email/EmailItem";
    public const string GeneralModelPath = "Models/General/";
    public const string TroopModelPath = "Models/Troop/";
    public const string BattleAtlasPath = "Atlas/Battle/";
    public const string SkillAtlasPath = "Atlas/Skill/";
    public const string ConsumeAtlas = "Atlas/Consume";
    public const string RechargeIconAtlas = "Atlas/RechargeIcon";
    public const string ConfigPath = "Config";

    /// <summary>Where the game keeps files between runs; the platform start may point it elsewhere.</summary>
    public static string PersistentDataPath = Application.persistentDataPath;
}
