/*
 * Collects game UI helpers behind one lazily created Util instance. They wrap text in NGUI color
 * tags by color or quality, map quality and troop type to localized names and sprite names, format
 * countdowns, sort card stats into levels 0 to 5, and build AwardVo records for tooltips. Draw,
 * craft and upgrade checks read the GlobalData managers and recurse through consume recipes.
 * CreateStrategosModel and OnPlayModel share the instance's current-audio fields, so the last
 * voice clip is stopped before a model is replaced. JumpToModule routes a module id to a window,
 * scene or broadcast.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.utils;
using Civil;
using Civil.Data;
using Civil.Data.Card;
using Civil.Data.Item;
using Civil.Data.Skill;
using Civil.StrategosModel;
using System.Text;
using UnityEngine;
using Assets.Scripts.ui.panel.content;
using Civil.Data.Task;

/// <summary>
/// 辅助方法工具类
/// </summary>
  [CustomLuaClass]
public class Util
{
	/// <summary>
	/// Backing field for the singleton; stays null until Instance is first read.
	/// </summary>
	private static Util instance;
	public static Util Instance
	{
		get
		{
			// Creates the Util on first access and returns that same object afterwards, so the
			// per-instance fields below (current model, audio ids, country names) are shared by
			// every caller.
			return instance ?? (instance = new Util());
		}
	}

    public readonly string cardPrefabPath = "Prefabs/Card/CardPrefab";

    #region 字符串颜色

    /// <summary>
    /// Wraps strValue in an NGUI color tag of the form [rrggbb]text[-], where [-] restores the
    /// previous color. Example: Red with "Hit" gives "[fc2319]Hit[-]". A ColorType not listed in
    /// the switch returns strValue with no tag. The quality cases Normal, Unique, Scarce, History
    /// and Tale use the same hex values that GetColorByQuality uses for NORMAL, UNIQUE, SCARCE,
    /// EPIC and LEGEND.
    /// </summary>
    public string GetStringColor(string strValue, ColorType type)
    {
        string returnValue = strValue;
        switch (type)
        {
            case ColorType.White:
                returnValue = string.Format("[ffffff]{0}[-]", strValue);
                break;
            case ColorType.Black:
                returnValue = string.Format("[000000]{0}[-]", strValue);
                break;
            case ColorType.LightBlue:
                returnValue = string.Format("[80f1ff]{0}[-]", strValue);
                break;
            case ColorType.Red:
                returnValue = string.Format("[fc2319]{0}[-]", strValue);
                break;
            case ColorType.Green:
                returnValue = string.Format("[49d718]{0}[-]", strValue);
                break;
            case ColorType.Blue:
                returnValue = string.Format("[0000ff]{0}[-]", strValue);
                break;
            case ColorType.Yellow:
                returnValue = string.Format("[ffff00]{0}[-]", strValue);
                break;
            case ColorType.Orange:
                returnValue = string.Format("[e9967a]{0}[-]", strValue);
                break;
            case ColorType.Brown:
                returnValue = string.Format("[513021]{0}[-]", strValue);
                break;
            case ColorType.Khaki:
                returnValue = string.Format("[dbcda0]{0}[-]", strValue);
                break;
            #region 按品质来的
            
            case ColorType.Normal:
                returnValue = string.Format("[ffffff]{0}[-]", strValue);
                break;
            case ColorType.Unique:
                returnValue = string.Format("[00ff22]{0}[-]", strValue);
                break;
            case ColorType.Scarce:
                returnValue = string.Format("[096fff]{0}[-]", strValue);
                break;
            case ColorType.History:
                returnValue = string.Format("[d42de3]{0}[-]", strValue);
                break;
            case ColorType.Tale:
                returnValue = string.Format("[ff6600]{0}[-]", strValue);
                break;
            
            #endregion
        }
        return returnValue;
    }

  #endregion

    #region 品质

  /// <summary>
  /// Quality counterpart of GetStringColor: picks the tag color from a GameQuality byte. Unlike
  /// GetStringColor, an unknown quality still gets a tag, falling back to white through the default
  /// case, so the result always carries markup.
  /// </summary>
  public string GetColorByQuality(string content, byte quality)
  {
      string returnStr = content;
      switch (quality)
      {
          case GameQuality.NORMAL:
              returnStr = string.Format("[ffffff]{0}[-]", returnStr);
              break;
          case GameQuality.UNIQUE:
              returnStr = string.Format("[00ff22]{0}[-]", returnStr);
              break;
          case GameQuality.SCARCE:
              returnStr = string.Format("[096fff]{0}[-]", returnStr);
              break;
          case GameQuality.EPIC:
              returnStr = string.Format("[d42de3]{0}[-]", returnStr);
              break;
          case GameQuality.LEGEND:
              returnStr = string.Format("[ff6600]{0}[-]", returnStr);
              break;
          default:
              returnStr = string.Format("[ffffff]{0}[-]", returnStr);
              break;
      }

      return returnStr;
  }

  /// <summary>
  /// 获取品质显示名称
  /// </summary>
  /// <param name="quality">品质</param>
  /// <returns></returns>
  public string GetNameByQuality(byte quality)
  {
      // Starts empty and the switch has no default, so any quality other than the five listed
      // returns an empty string instead of a colored label.
      string finalName = String.Empty;
      switch (quality)
      {
          case GameQuality.NORMAL:
              finalName = GetColorByQuality(LS.Str("troop_quality_general"), quality);
              break;
          case GameQuality.UNIQUE:
              finalName = GetColorByQuality(LS.Str("troop_quality_elite"), quality);
              break;
          case GameQuality.SCARCE:
              finalName = GetColorByQuality(LS.Str("troop_quality_rale"), quality);
              break;
          case GameQuality.EPIC:
              finalName = GetColorByQuality(LS.Str("troop_quality_epic"), quality);
              break;
          case GameQuality.LEGEND:
              finalName = GetColorByQuality(LS.Str("troop_quality_legend"), quality);
              break;
      }
      return finalName;
  }

  #endregion

    #region 计算尺寸

    /// <summary>
    /// Ratio of the current screen to a 1280x720 reference, per axis. Example: 1920x1080 gives
    /// (1.5, 1.5), while 1280x800 gives (1, about 1.11), so the two axes differ when the aspect
    /// ratio differs from 16:9.
    /// </summary>
    public Vector2 ScreenScale()
    {
        return new Vector2(Screen.width / 1280f, Screen.height / 720f);
    }

    #endregion

    #region 获取统一进度条面板用到的出产列表

    /// <summary>
    /// Builds the reward list for an output id and shows it in a newly built UnifyAwardPanel on the
    /// Alert layer; nothing is returned, the panel is the result. Each entry of the output's
    /// NewOwnLists becomes a panel type code, its id, its count string and, for cards only, its
    /// quality.
    /// </summary>
    public void GetUnifyAwardListByOutputId(int outputId)
    {
        List<UnifyAwardPanel.UnifyAwardVo> progressList = new List<UnifyAwardPanel.UnifyAwardVo>();

        OutputDataVO outputVo = GlobalData.OutputDataMng.GetNewOutPut(outputId.ToString());
        for (int k = 0, outputListCount = outputVo.NewOwnLists.Count; k < outputListCount; k++)
        {
            // -1 marks an output type the panel does not display; such entries are dropped by the
            // check before the Add.
            int type = -1;
            string id = string.Empty;
            // The "?" default is always replaced by the entry's Number before it is used.
            string num = "?";
            string quality = String.Empty;
            switch (outputVo.NewOwnLists[k].ItemType)
            {
                case OutputType.Card:
                    type = 1;
                    quality = outputVo.NewOwnLists[k].Quality.ToString();
                    break;
                case OutputType.Equipment:
                    type = 4;
                    break;
                case OutputType.Skill:
                    type = 2;
                    break;
                // Items split on the same 900000 boundary that PackageItemAward uses to separate
                // inventory items from ids whose amount is read from the player record.
                case OutputType.Item:
                    if (outputVo.NewOwnLists[k].outputid < 900000) //这个出战属性面板 查表读出道具的ID 在900000之后就不是道具 大于900000就是物品
                    {
                        type = 3;
                    }
                    else
                    {
                        type = 0;
                    }
                    break;
            }

            id = outputVo.NewOwnLists[k].outputid.ToString();
            num = outputVo.NewOwnLists[k].Number;

            // Only entries whose ItemType matched one of the four cases are added; quality stays
            // empty for everything except cards.
            if (type != -1)
            {
                UnifyAwardPanel.UnifyAwardVo vo = new UnifyAwardPanel.UnifyAwardVo(type, id, num, quality);
                progressList.Add(vo);
            }
        }

        // The panel is built for the Alert layer and attached under that layer's root object
        // before Show is called, so it is already parented when it fills the list.
        UnifyAwardPanel panel = WindowLayer.Builder<UnifyAwardPanel>("UI/UnifyAward/UnifyAwardPanel", WindowLayerDefinition.Alert);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Alert), panel.gameObject);
        panel.Show(progressList);
    }

    #endregion

    #region 创建武将Prefab

    /// <summary>
    /// Replaces the model shown under parentGo. Only the first child is removed, and
    /// GameObject.Destroy is deferred to the end of the frame, so for the rest of this frame the
    /// old child still exists beside the new one added by NGUITools.AddChild.
    /// </summary>
    public GameObject CreateStrategosPrefab(GameObject parentGo, GameObject prefab)
    {
        var count = parentGo.transform.childCount;
        if (count > 0)
        {
            GameObject.Destroy(parentGo.transform.GetChild(0).gameObject);
        }
        GameObject model = NGUITools.AddChild(parentGo.gameObject, prefab);
        return model;
    }
    /// <summary>
    /// Same replacement as the overload above, but loads the prefab from ResPath.GeneralModelPath
    /// followed by model_id under parentGo, renames the instance to the id text and scales it by
    /// 200 on every axis.
    /// </summary>
    public GameObject CreateStrategosPrefab(GameObject parentGo, int model_id)
    {
        var count = parentGo.transform.childCount;
        if (count > 0)
        {
            GameObject.Destroy(parentGo.transform.GetChild(0).gameObject);
        }

        GameObject modle = ResourceLoader.Instantiate(ResPath.GeneralModelPath + model_id, parentGo.gameObject);

        modle.name = model_id.ToString();
        modle.transform.localScale = Vector3.one * 200;
        return modle;
    }

    /// <summary>
    /// 武将闲话root模型
    /// </summary>
    /// <param name="parent"></param>
    public GameObject CreateBottomDialogueStrategosRoot(Transform parent)
    {
        // The new object is parented first and then given its local position and scale; assigning
        // transform.parent keeps world placement, so setting the local values afterwards is what
        // places it at (0, -160, 0) with 1.5x scale in the parent's space.
        GameObject bottomDialogueStrategosRootGameObject = new GameObject();
        bottomDialogueStrategosRootGameObject.transform.parent = parent;
        bottomDialogueStrategosRootGameObject.name = "Strategos_Model_Root";
        bottomDialogueStrategosRootGameObject.transform.localPosition = new Vector3(0, -160, 0);
        bottomDialogueStrategosRootGameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

        return bottomDialogueStrategosRootGameObject;
    }

    #endregion

    #region 武将部队头像资源处理

    /// <summary>
    /// Maps a troop type to its portrait sprite name. NONE, WALL, KEEP, GRANARY, the Count value
    /// and any unknown value all yield an empty string, so callers must handle a blank sprite name.
    /// </summary>
    public string GetTroopSpriteNameByTroopType(int troopType)
    {
        string spriteName = string.Empty;
        switch (troopType)
        {
            case TroopType.NONE:
                break;
            case TroopType.FOOT:
                spriteName = "image_infantry1";
                break;
            case TroopType.HOSre:
                spriteName = "image_cavalry1";
                break;
            case TroopType.SHOOTER:
                spriteName = "image_archers1";
                break;
            case TroopType.SIEGE:
                spriteName = "image_instrument1";
                break;
            case TroopType.SHADE:
                spriteName = "image_ghost1";
                break;
            case TroopType.ANIMAL:
                spriteName = "image_animal1";
                break;
            case TroopType.MANAGMENT:
                spriteName = "image_specificMan1";
                break;
            case TroopType.WALL:
                spriteName = string.Empty;
                break;
            case TroopType.KEEP:
                spriteName = string.Empty;
                break;
            case TroopType.GRANARY:
                spriteName = string.Empty;
                break;
            case TroopType.Count:
                spriteName = string.Empty;
                break;
            default:
                break;
        }
        return spriteName;
    }

    #endregion

    #region 卡牌详细中的品质字符串

    /// <summary>
    /// Returns the localized quality label in its quality color; since qulityStr is still empty
    /// when used as the format prefix, each case reduces to the colored label itself. EMPTY and
    /// unknown qualities give an empty string, the same results as GetNameByQuality.
    /// </summary>
    public string GetCardQualityByQuality(byte quality)
    {
        string qulityStr = string.Empty;

        switch (quality)
        {
            case GameQuality.EMPTY:
            break;
            case GameQuality.NORMAL:
                qulityStr = string.Format(qulityStr + "{0}", GetColorByQuality(LS.Str("troop_quality_general"), quality)); 
            break;
            case GameQuality.UNIQUE:
                qulityStr = string.Format(qulityStr + "{0}", GetColorByQuality(LS.Str("troop_quality_elite"), quality)); 
            break;
            case GameQuality.SCARCE:
                qulityStr = string.Format(qulityStr + "{0}", GetColorByQuality(LS.Str("troop_quality_rale"), quality));
            break;
            case GameQuality.EPIC:
                qulityStr = string.Format(qulityStr + "{0}", GetColorByQuality(LS.Str("troop_quality_epic"), quality));
            break;
            case GameQuality.LEGEND:
                qulityStr = string.Format(qulityStr + "{0}", GetColorByQuality(LS.Str("troop_quality_legend"), quality)); 
            break;
            default:
            break;
        }
        return qulityStr;
    }

    #endregion

    #region 卡牌详细的兵种类型

    /// <summary>
    /// Looks up the localized troop-type label and wraps it in a white tag through GetStringColor.
    /// As in GetCardQualityByQuality, troopType is empty when used as the format prefix, so only
    /// the colored label is returned; NONE and unknown types give an empty string.
    /// </summary>
    public string GetTroopTypeByType(int type)
    {
        string troopType = string.Empty;
        switch (type)
        {
            case TroopType.NONE:
                break;
            case TroopType.FOOT:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_infantry"), ColorType.White));
                break;
            case TroopType.HOSre:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_sowar"), ColorType.White));
                break;
            case TroopType.SHOOTER:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_archer"), ColorType.White));
                break;
            case TroopType.SIEGE:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_machinery"), ColorType.White));
                break;
            case TroopType.SHADE:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_soul"), ColorType.White));
                break;
            case TroopType.ANIMAL:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_animal"), ColorType.White));
                break;
            case TroopType.MANAGMENT:
                troopType =  string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_kiss"), ColorType.White));
                break;
            case TroopType.WALL:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_watch_tower"), ColorType.White));
                break;
            case TroopType.KEEP:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_granary"), ColorType.White));
                break;
            case TroopType.GRANARY:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_nexus"), ColorType.White));
                break;
            case TroopType.Count:
                troopType = string.Format(troopType + "{0}", GetStringColor(LS.Str("troop_type_effect"), ColorType.White));
                break;
            default:
                break;
        }
        return troopType;
    }

    #endregion

    #region 高品质物品边框

    /// <summary>
    /// Maps quality to the box-* frame sprite set; EMPTY and unknown values return an empty name.
    /// V6 below maps the same qualities to the Frame-box-* set.
    /// </summary>
    public string GetItemFrameSpriteNameByQualityV5(byte itemQuality)
    {
        string itemQualitySpriteName = string.Empty;
        switch (itemQuality)
        {
            case GameQuality.EMPTY:
                break;
            case GameQuality.NORMAL:
                itemQualitySpriteName = "box-white";
                break;
            case GameQuality.UNIQUE:
                itemQualitySpriteName = "box-green";
                break;
            case GameQuality.SCARCE:
                itemQualitySpriteName = "box-blue";
                break;
            case GameQuality.EPIC:
                itemQualitySpriteName = "box-purple";
                break;
            case GameQuality.LEGEND:
                itemQualitySpriteName = "box-orange";
                break;
            default:
                break;
        }
        return itemQualitySpriteName;
    }

    /// <summary>
    /// Same quality mapping as V5 with a different sprite set; GetArmFrameSpriteNameByQualityType
    /// returns these same names for ordinary item types.
    /// </summary>
    public string GetItemFrameSpriteNameByQualityV6(byte itemQuality)
    {
        string itemQualitySpriteName = string.Empty;
        switch (itemQuality)
        {
            case GameQuality.EMPTY:
                break;
            case GameQuality.NORMAL:
                itemQualitySpriteName = "Frame-box-bai";
                break;
            case GameQuality.UNIQUE:
                itemQualitySpriteName = "Frame-box-lv";
                break;
            case GameQuality.SCARCE:
                itemQualitySpriteName = "Frame-box-lan";
                break;
            case GameQuality.EPIC:
                itemQualitySpriteName = "Frame-box-zi";
                break;
            case GameQuality.LEGEND:
                itemQualitySpriteName = "Frame-box-chengse";
                break;
            default:
                break;
        }
        return itemQualitySpriteName;
    }

    /// <summary>
    /// Chooses between two frame sets. For CardItem, EquipmentDebris, SkillBook and PetVouchers,
    /// compared as OutputType values cast to int, it uses the Frame-suipianbox-* names; every other
    /// type gets the Frame-box-* names also returned by V6. EMPTY or an unknown quality gives an
    /// empty name in either branch.
    /// </summary>
    public string GetArmFrameSpriteNameByQualityType(byte itemQuality, int itemType)
    {
        string itemQualitySpriteName = string.Empty;

        if (itemType == (int)OutputType.CardItem ||
            itemType == (int)OutputType.EquipmentDebris ||
            itemType == (int)OutputType.SkillBook ||
            itemType == (int)OutputType.PetVouchers)
        {
            switch (itemQuality)
            {
                case GameQuality.EMPTY:
                    break;
                case GameQuality.NORMAL:
                    itemQualitySpriteName = "Frame-suipianbox-bai";
                    break;
                case GameQuality.UNIQUE:
                    itemQualitySpriteName = "Frame-suipianbox-lv";
                    break;
                case GameQuality.SCARCE:
                    itemQualitySpriteName = "Frame-suipianbox-lan";
                    break;
                case GameQuality.EPIC:
                    itemQualitySpriteName = "Frame-suipianbox-zi";
                    break;
                case GameQuality.LEGEND:
                    itemQualitySpriteName = "Frame-suipianbox-chengse";
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (itemQuality)
            {
                case GameQuality.EMPTY:
                    break;
                case GameQuality.NORMAL:
                    itemQualitySpriteName = "Frame-box-bai";
                    break;
                case GameQuality.UNIQUE:
                    itemQualitySpriteName = "Frame-box-lv";
                    break;
                case GameQuality.SCARCE:
                    itemQualitySpriteName = "Frame-box-lan";
                    break;
                case GameQuality.EPIC:
                    itemQualitySpriteName = "Frame-box-zi";
                    break;
                case GameQuality.LEGEND:
                    itemQualitySpriteName = "Frame-box-chengse";
                    break;
                default:
                    break;
            }
        }
        return itemQualitySpriteName;
    }
    #endregion

    #region 卡牌武将特征

    /// <summary>
    /// 攻击速度
    /// 速度(0点1级) 速度(1级30点) 速度(2级60点) 速度(3级90点) 速度(4级110) 速度(5级以上) 
    /// </summary>
    public int GetTroopAspd(CardVO cardvo)
    {
        // Sorts the card's summed attack speed into levels 0 to 5. Zero or below is 0, upper
        // bounds 30, 60, 90 and 110 close levels 1 to 4, and anything above 110 is 5. Example: a
        // sum of 75 falls in (60, 90] and returns 3; exactly 110 returns 4 and 111 returns 5.
        int aspd = 0;
        int temp = cardvo.SumASPD(0);
        if (temp <= 0)
        {
            aspd = 0;
        }
        else if (temp >= 1 && temp <= 30)
        {
            aspd = 1;
        }
        else if (temp > 30 && temp <= 60)
        {
            aspd = 2;
        }
        else if (temp > 60 && temp <= 90)
        {
            aspd = 3;
        }
        else if (temp > 90 && temp <= 110)
        {
            aspd = 4;
        }
        else
        {
            aspd = 5;
        }
        return aspd;
    }

    /// <summary>
    /// 攻击范围
    /// 范围(0级) 范围(1级1~100) 范围(2级101~300) 范围(3级301~600) 范围(4级601~1000) 范围(5级1001以上)
    /// </summary>
    public int GetTroopAsdis(CardVO cardvo)
    {
        // Same scheme as GetTroopAspd applied to SumASDIS; each branch tests an inclusive upper
        // bound, so a boundary value stays in the lower level. Example: 300 returns 2, 301 returns
        // 3, 1001 returns 5.
        int asdis = 0;
        int temp = cardvo.SumASDIS(0);
        if (temp <= 0)
        {
            asdis = 0;
        }
        else if (temp >= 1 && temp <= 100)
        {
            asdis = 1;
        }
        else if (temp > 100 && temp <= 300)
        {
            asdis = 2;
        }
        else if (temp > 300 && temp <= 600)
        {
            asdis = 3;
        }
        else if (temp > 600 && temp <= 1000)
        {
            asdis = 4;
        }
        else
        {
            asdis = 5;
        }
        return asdis;
    }

    /// <summary>
    /// 行动速度
    /// 移动速度(0级)  速度(1级50点)  速度(2级100点)  速度(3级200点)速度(4级300点)  速度(5级301点及以上)
    /// </summary>
    public int GetTroopSpeed(CardVO cardvo)
    {
        // Movement speed uses the same scheme with bounds 50, 100, 200 and 300. Example: exactly
        // 100 returns 2, 250 returns 4, and any sum from 1 to 50 returns 1.
        int speed = 0;
        int temp = cardvo.SumSpeed(0);
        if (temp <= 0)
        {
            speed = 0;
        }
        else if (temp >= 1 && temp <= 50)
        {
            speed = 1;
        }
        else if (temp > 50 && temp <= 100)
        {
            speed = 2;
        }
        else if (temp > 100 && temp <= 200)
        {
            speed = 3;
        }
        else if (temp > 200 && temp <= 300)
        {
            speed = 4;
        }
        else
        {
            speed = 5;
        }

        return speed;
    }

    #endregion

    #region 时间

    public string GetTime(int t)//接受毫秒数
    {
        // Converts milliseconds to HH:MM:SS by taking whole hours, then whole minutes from the
        // remainder, then whole seconds; leftover milliseconds are dropped. Example: 3,725,400
        // gives h=1, m=2, s=5 and "01:02:05". PadLeft only widens, so 100 hours or more prints
        // three hour digits.
        int h = (Int32)t / (3600 * 1000);
        int m = (Int32)(t - h * 3600 * 1000) / (60 * 1000);
        int s = (Int32)(t - h * 3600 * 1000 - m * 60 * 1000) / 1000;
        string time = h.ToString().PadLeft(2, '0') + ":" + m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');
        return time;
    }

    public string GetDayTime(int Tr)//接受秒
    {
        // Input here is seconds, not milliseconds. Under one day the result is HH:MM:SS; from one
        // full day on, only the padded day count with the 天 suffix is returned and the smaller
        // units are dropped. Example: 3725 gives "01:02:05", 90061 gives "01天".
        int d = Tr / (24 * 3600);
        int h = (Tr - d * 24 * 3600) / 3600;
        int m = (Tr - d * 24 * 3600 - h * 3600) / 60;
        int s = Tr - d * 24 * 3600 - h * 3600 - m * 60;

        if (d == 0)
        {
            string time = h.ToString().PadLeft(2, '0') + ":" + m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');
            return time;
        }
        string time1 = d.ToString().PadLeft(2, '0') + "天";
        return time1;
    }

    /// <summary>
    /// 礼包倒计时
    /// </summary>
    /// <param name="Tr">接受毫秒数</param>
    /// <param name="type">0：显示天、时、分；1：显示天、时、分、秒</param>
    /// <returns></returns>
    public string GetGiftDayTime(int Tr, int type = 0)
    {
        // Splits milliseconds into days, hours, minutes and seconds the same way as GetTime. An
        // int holds at most 2,147,483,647 ms, about 24.8 days, so longer countdowns cannot be
        // passed in.
        int d = Tr / (24 * 3600 * 1000);
        int h = (Tr - d * 24 * 3600 * 1000) / (3600 * 1000);
        int m = (Tr - d * 24 * 3600 * 1000 - h * 3600 * 1000) / (60 * 1000);
        int s = (Tr - d * 24 * 3600 * 1000 - h * 3600 * 1000 - m * 60 * 1000) / 1000;

        // Leading zero units are left out: with no days it shows hours and minutes, with no days
        // and no hours it shows minutes only, and type 1 appends the unpadded seconds. With days
        // present, type 1 appends the unpadded minutes instead. Example: 90,061,000 ms is 1 day, 1
        // h, 1 min and 1 s, so type 0 gives "01", the ex_sc_time_1 text, "01", then the
        // ex_sc_time_2 text.
        if (d == 0)
        {
            if (h == 0)
            {
                if (type == 1)
                {
                    return m.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_3") + s.ToString();
                }
                else
                {
                    return m.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_3");
                }
            }
            else
            {
                if (type == 1)
                {
                    return h.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_2") + m.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_3") + s.ToString();
                }
                else
                {
                    return h.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_2") + m.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_3");
                }
            }
        }
        if (type == 1)
        {
            return d.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_1") + h.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_2") + m;
        }
        return d.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_1") + h.ToString().PadLeft(2, '0') + LS.Str("ex_sc_time_2");
    }

    #endregion

    /// <summary>
    /// 获得组件对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="parent"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public T GetComponent<T>(GameObject parent, string path) where T : Component
    {
        // Instantiates a new copy of the prefab at path under parent on every call and returns its
        // T component. If the instance lacks T, GetComponent gives null while the instance stays
        // in the scene; null is also returned when instantiation itself gives null.
        GameObject prefab = ResourceLoader.Instantiate(path, parent);
        if (prefab != null)
        {
            return prefab.GetComponent<T>();
        }
        return null;
    }

    /// <summary>
    /// 获得卡牌的Award对象
    /// </summary>
    /// <param name="cardModuleId"></param>
    public AwardVo PackageCardAward(int cardModuleId, byte quality = 1, string extra = null)
    {
        // Builds a card AwardVo from the id alone. Name, count, price and description stay empty,
        // and only the quality and the extra string are carried through, with extra going into the
        // last slot of the eleven-argument constructor.
        string outputId = cardModuleId.ToString();                  // id
        OutputType outputType = OutputType.Card;					// 出产类型

        string outputName = string.Empty;	                        // 名称
        string outputNumber = string.Empty;	                        // 数量
        string costValue = string.Empty;                            // 购买需要的点卷
        string gotState = string.Empty;                             // 采集状态
        string description = string.Empty;                          // 描述
        string timeCoolTips = string.Empty;	                        // 时间冷却
        string sellPrice = string.Empty;                            // 卖价
        byte outputQuality = quality;                               // 物品品质
        string custom = extra;										// 是否主动技能

        AwardVo returnvo = new AwardVo(outputId, outputType, outputName, outputNumber, costValue, gotState, description, timeCoolTips, sellPrice, outputQuality, custom);
        return returnvo;
    }

    /// <summary>
    /// 获得技能的Award对象
    /// </summary>
    public AwardVo PackageSkillAward(int skillModuleId)
    {
        // Reads the skill's base data and its level-1 entry, so the description and the
        // level-based field always show level-1 values.
        Strategos_skillData skillData = GlobalData.Strategosvo.GetSkillDataById(skillModuleId);
        Strategos_skill_levelData skilllvData = GlobalData.Strategosvo.GetSkillLevelDataById(skillModuleId, 1);

        string outputId = skillData.id.ToString();								// id
        OutputType outputType = OutputType.Skill;								// 出产类型

        // The name is colored by the skill's own quality through GetColorByQuality.
        string outputName = Instance.GetColorByQuality(skillData.name, (byte)skillData.quality);		                            // 名称
        string outputNumber = string.Empty;	                                    // 数量
        string description = skilllvData.info;	                                // 描述
        string timeCoolTips = skilllvData.level.ToString();	                    // 时间冷却
        string sellPrice = string.Empty;                                        // 卖价
        string sellType = skillData.type.ToString();                            // 售卖类型
        string costValue = string.Empty;
        byte outputQuality = (byte)skillData.quality;                           // 物品品质

        // ScreenPos is read from UICamera.currentTouch, so this needs an active NGUI touch and
        // belongs inside an input event handler.
        return new AwardVo(outputId, outputType, outputName, outputNumber, description, timeCoolTips, sellPrice, sellType, costValue, outputQuality)
        {
            ScreenPos = UICamera.currentTouch.pos
        };
    }

    /// <summary>
    /// 获得物品的Award对象
    /// </summary>
    /// <param name="itemModuleId"></param>
    public AwardVo PackageItemAward(int itemModuleId)
    {
        // Looks up the item row by id in the item table; the id and quality below come from that
        // row, not from the argument.
        ItemData itemData = (ItemData)DATA.GetItemInFileById("item", itemModuleId);

        string outputId = itemData.id.ToString();			                    // id
        OutputType outputType = OutputType.Item;			                    // 出产类型

        string outputName = Instance.GetColorByQuality(itemData.name, (byte)itemData.quality); // 名称
        string outputNumber = string.Empty;			                            // 数量
        string description = itemData.info;			                            // 描述
        string costValue = string.Empty;
        string timeCoolTips = string.Empty;			                            // 时间冷却
        string sellPrice = string.Empty;                                        // 卖价
        string sellType = string.Empty;                                         // 售卖类型
        byte outputQuality = (byte)itemData.quality;                            // 物品品质

        // Ids below 900000 are inventory items: the count is how many the player owns, and when
        // the sell field parses as true the sell price and money type are filled. bool.Parse
        // accepts only true or false text (case-insensitive, surrounding whitespace allowed) and
        // throws on anything else.
        if (itemData.id < 900000)
        {
            outputNumber = GlobalData.ItemDataMng.GetItemNumByModelId(itemData.id).ToString();
            if (bool.Parse(itemData.sell))
            {
                sellPrice = itemData.sell_price.ToString();
                sellType = itemData.money_type.ToString();
            }
        }
        else
        {
            // Ids from 900000 up are not counted in the inventory. Three listed ids read an amount
            // from GlobalData.PlayerVo, 900103 stays blank, and any other id also leaves
            // outputNumber empty.
            switch (itemData.id)
            {
                case 900101:
                    outputNumber = GlobalData.PlayerVo.diamond.ToString();   //得到货币的现有
                    break;
                case 900102:
                    outputNumber = GlobalData.PlayerVo.gold.ToString();
                    break;
                case 900103:
                    outputNumber = string.Empty;
                    break;
                case 900105:
                    outputNumber = GlobalData.PlayerVo.CurrPower.ToString();
                    break;
            }
        }

        return new AwardVo(outputId, outputType, outputName, outputNumber, description, timeCoolTips, sellPrice, costValue, sellType, outputQuality)
        {
            ScreenPos = UICamera.currentTouch.pos
        };
    }

    /// <summary>
    /// 获得部队技能的Award对象
    /// </summary>
    /// <param name="skillModuleId"></param>
    public AwardVo PackageTroopSkill(int skillModuleId, byte condition, bool active)
    {
        // The troop skill lookup may return null. Every field read from skillVo is guarded, so a
        // missing skill still yields an AwardVo with empty id, name and description. The name is
        // always tagged with NORMAL's white, and the condition byte is stored in the quality slot.
        BaseSkill skillVo = SkillDataManager.GetBasicSkillData(skillModuleId);

        string outputId = skillVo == null ? string.Empty : skillVo.id.ToString();			                    // id
        OutputType outputType = OutputType.TroopSkill;			                                                // 出产类型

        string outputName = Instance.GetColorByQuality(skillVo == null ? string.Empty : skillVo.name, GameQuality.NORMAL); // 名称
        string outputNumber = string.Empty;			                                                            // 数量
        string description = skillVo == null ? string.Empty : skillVo.info;			                            // 描述
        string costValue = string.Empty;
        string timeCoolTips = string.Empty;			                                                            // 时间冷却
        string sellPrice = string.Empty;                                                                        // 卖价
        string sellType = string.Empty;                                                                         // 售卖类型
        byte outputQuality = condition;                                                                                // 物品品质

        // active.ToString() passes "True" or "False" as the extra argument.
        return new AwardVo(outputId, outputType, outputName, outputNumber, description, timeCoolTips, sellPrice, sellType, costValue, outputQuality, active.ToString())
        {
            ScreenPos = UICamera.currentTouch.pos
        };
    }

    #region 外交部

    /// <summary>
    /// Indexes Country_Name directly: valid ids are 0 to 4, 0 gives an empty string, and any other
    /// id throws IndexOutOfRangeException.
    /// </summary>
    public string GetCountryName(int id)
    {
        return Country_Name[id];
    }

    /// <summary>
    /// Field initializer, so the four LS.Str lookups run once, when the singleton is constructed,
    /// and the array keeps those strings for the life of the instance.
    /// </summary>
    private string[] Country_Name = new string[] {
    string.Empty,
    LS.Str("file_cs_GameUtil_11"),
    LS.Str("file_cs_GameUtil_12"),
    LS.Str("file_cs_GameUtil_13"),
    LS.Str("file_cs_GameUtil_14"),
};

    #endregion

    /// <summary>
    /// Decides whether consumeCount of an item can be obtained. It returns CanDraw when the player
    /// owns enough; otherwise it finds the item's compose recipe and checks each ingredient
    /// recursively with that ingredient's required number. A missing recipe, missing consume data
    /// or unavailable ingredient returns Gone. Example: need 1 and own 0, and the recipe asks for
    /// 10 of an item held 12 times; the nested call returns CanDraw, so this one does too.
    /// </summary>
    public int CalItemState(int itemModelId, int consumeCount = 1)
    {
        ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(itemModelId);
        int itemCouont = GlobalData.ItemDataMng.GetItemNumByModelId(itemVo.itemModelId);
        if (itemCouont >= consumeCount)
        {
            return CardState.CanDraw;
        }
        else if (itemCouont < consumeCount)
        {
            // -1 from GetCardItemComposeData means no recipe exists for this item.
            int consumeId = GlobalData.CardItemComposeMng.GetCardItemComposeData(itemVo.itemModelId);
            if (consumeId != -1)
            {
                ConsumeStruct consumeData = GlobalData.ConsumeDataMng.GetConsumeById(consumeId);
                if (consumeData != null)
                {
                    int canSpell = 0;
                    List<int> consumeItemKeys = consumeData.consume_items;
                    for (int i = 0, ilen = consumeItemKeys.Count; i < ilen; i++)
                    {
                        ConsumeItemStruct consumeItem = GlobalData.ConsumeDataMng.GetConsumeItemById(consumeItemKeys[i]);

                        // Recursing with the ingredient's own required number walks a chain of
                        // recipes as deep as it goes; the first failing ingredient returns Gone at
                        // once.
                        canSpell = Instance.CalItemState(consumeItem.item_model_id, consumeItem.number);
                        if (canSpell != CardState.CanDraw)
                        {
                            return CardState.Gone;
                        }
                    }
                }
                else
                {
                    return CardState.Gone;
                }
            }
            else
            {
                return CardState.Gone;
            }
        }

        // Reached when the owned count was enough or every ingredient passed; a recipe with an
        // empty consume_items list also ends here as CanDraw.
        return CardState.CanDraw;
    }

    /// <summary>
    /// 判断当前卡牌品质是否大于阈值表
    /// </summary>
    /// <param name="cardVo"></param>
    public bool CanUpCardQuality(CardVO cardVo)
    {
        // All three conditions must hold: the CARD_QUALITY feature is open, IsEquipFull reports
        // the card's equipment full, and quality is below MAXQUALITY (5). A card at quality 5
        // therefore cannot rise further.
        return GlobalData.FunctionOpenVO.GetState(EFunctions.CARD_QUALITY) && cardVo.IsEquipFull() && cardVo.CardQuality < MAXQUALITY;
    }

    /// <summary>
    /// 判断当前卡牌星级是否可提升
    /// </summary>
    /// <param name="cardVo"></param>
    public bool CanUpCardStar(CardVO cardVo)
    {
        // Requires the CARD_STAR feature to be open, the card to be in the Owned state, and its
        // star count to be below MAXSTART (5).
        return GlobalData.FunctionOpenVO.GetState(EFunctions.CARD_STAR) && cardVo.State() == CardState.Owned && cardVo.CardStar < MAXSTART;
    }

    /// <summary>
    /// Caps used by CanUpCardStar and CanUpCardQuality; both are 5, and the comparisons are strict.
    /// </summary>
    private readonly int MAXSTART = 5;

    private readonly int MAXQUALITY = 5;

    /// <summary>
    /// 卡牌是否可以碎片抽取
    /// </summary>
    public int CanEquipCard(CardVO tmpCardVo)
    {
        // Returns the index of the first consume slot that can be filled now, or -1. The guards
        // return -1 when the card is not acquired, the CARD_EXTRACT feature is closed, or the
        // consume entry or its item list is missing.
        if (tmpCardVo.CardAcquire != CardAcquireType.ACQUIRE)
        {
            return -1;
        }
        if (!GlobalData.FunctionOpenVO.GetState(EFunctions.CARD_EXTRACT))
        {
            return -1;
        }

        // The consume entry is chosen by the card's id, current quality and grade, so the slot
        // list changes as the card advances.
        int consumeid = GlobalData.CardBeginnerMng.GetConsumeIdByIdQuality(tmpCardVo.FixedData.CardId, tmpCardVo.CardQuality, tmpCardVo.CardGrade);
        ConsumeStruct consume = GlobalData.ConsumeDataMng.GetConsumeById(consumeid);

        if (consume == null) { return -1; }
        var consumeItemKeys = consume.consume_items;
        if (consumeItemKeys == null) { return -1; }

        // Slots already taken for this card, matched by item id and slot index, are skipped. The
        // first remaining slot whose item CalItemState finds drawable, or which the player owns at
        // all, wins. Example: slot 0 is taken, slot 1's item is owned 0 times with no recipe, and
        // slot 2's item is owned 3 times, so the result is 2.
        for (int i = 0; i < consumeItemKeys.Count; i++)
        {
            bool isTakeState = tmpCardVo.ItemIsTake(GlobalData.ConsumeDataMng.GetConsumeItemById(consumeItemKeys[i]).item_model_id, i);
            if (isTakeState)
            {
                continue;
            }

            int itemState = Instance.CalItemState(GlobalData.ConsumeDataMng.GetConsumeItemById(consumeItemKeys[i]).item_model_id);
            int itemNum = GlobalData.ItemDataMng.GetItemNumByModelId(GlobalData.ConsumeDataMng.GetConsumeItemById(consumeItemKeys[i]).item_model_id);

            if (itemState == CardState.CanDraw || itemState == CardState.FragmentCanMake || itemNum > 0)
            {
                return i;
            }
        }
        return -1;
    }

    public string GetPlayerIcon(int playerIconId)
    {
        // Looks up the player_icon table; a missing row gives an empty string instead of an icon
        // id.
        object player_icon = DATA.GetItemInFileById("player_icon", playerIconId);
        if (player_icon != null)
        {
            return ((Player_iconData)player_icon).icon_id.ToString();
        }

        return string.Empty;
    }

    /// <summary>
    /// 计算string所占的长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public int GetStringLength(string str)
    {
        // Counts display cells. Each char counts 1, plus 1 more when its UTF-8 encoding takes 3
        // bytes, which includes common CJK characters. Example: "ab中文" has length 4 and two 3-byte
        // chars, so the result is 6. Two-byte chars such as accented Latin letters still count 1.
        int result = str.Length;
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            int sl = Encoding.UTF8.GetByteCount(c.ToString());
            if (sl == 3)
            {
                //这里认为汉字占2格
                result++;
            }
        }

        return result;
    }

    #region 剧情对话加载武将模型

    /// <summary>
    /// Shared state for the dialogue model helpers: the last model built by CreateStrategosModel,
    /// plus the last voice id played by OnPlayModel and its clip name, which CreateStrategosModel
    /// stops before replacing the model.
    /// </summary>
    GameObject modelGameObject;
    private int currentAudionId = -1;// 当前语音Id
    private int currentModelid = -1;// 当前模型Id
    string currentAudio = string.Empty;// 记录Audio
    /// <summary>
    /// Reference scale for general models; passing any other scale to CreateStrategosModel rescales
    /// particles by scale / 200.
    /// </summary>
    private float noramlScale = 200f;
    /// <summary>
    /// Name of the Animator integer parameter that OnIdle resets to 0.
    /// </summary>
    private readonly string _generalState = "GeneralState";
    public Animator CreateStrategosModel(int modelid, Transform parTransform, float scale = 200)
    {
        // Stops the voice started by OnPlayModel before the model is swapped; currentAudio stays
        // empty until the first OnPlayModel call, so nothing is stopped before then.
        if (!currentAudio.Equals(string.Empty))
        {
            AudioManager.Stop(currentAudio);
        }

        // 设置武将模型
        var count = parTransform.childCount;
        // DestroyImmediate removes the child at once and shifts the rest down, so destroying index
        // 0 count times clears every child. With deferred Destroy, the same loop would hit the
        // same child repeatedly.
        for (int i = count; i > 0; i--)
        {
            GameObject.DestroyImmediate(parTransform.GetChild(0).gameObject);
        }

        // Instantiated without a parent, then attached and given zero local position and the
        // requested scale.
        modelGameObject = ResourceLoader.Instantiate(ResPath.GeneralModelPath + modelid);
        currentModelid = modelid;
        modelGameObject.transform.parent = parTransform;
        modelGameObject.transform.localPosition = Vector3.zero;
        modelGameObject.transform.localScale = Vector3.one * scale;
        // Example: scale 300 scales particles by 1.5; the default 200 skips this step entirely.
        if (scale != noramlScale)
        {
            ScaleParticleSystem(modelGameObject, scale / noramlScale);
        }
        // The model prefab must contain a child named with the model id that carries an Animator.
        // Transform.FindChild returns null otherwise, and the GetComponent call then throws
        // NullReferenceException.
        return modelGameObject.transform.FindChild(string.Empty + modelid).GetComponent<Animator>();
    }

    public void OnPlayModel(int arg1)
    {
        // Repeating the last played id does nothing, so a voice is not restarted when the same id
        // is requested again. A new id starts the clip named by the id's text without stopping the
        // previous one here.
        if (currentAudionId == arg1)
        {
            return;
        }

        currentAudionId = arg1;

        currentAudio = arg1.ToString();
        AudioManager.Play(currentAudio);
    }

    /// <summary>
    /// 修改待机动作
    /// </summary>
    /// <param name="animator"></param>
    public void OnIdle(Animator animator)
    {
        // Returns at once when there is no animator. Otherwise it resets the GeneralState
        // parameter to 0 once the current state on layer 0 is not Base Layer.Idea1 and has played
        // past half its normalized time, so a non-idle clip runs halfway before the switch.
        if (animator == null)
        {
            return;
        }

        AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
        if (!animatorStateInfo.IsName("Base Layer.Idea1") && animatorStateInfo.normalizedTime > 0.5f)
        {
            animator.SetInteger(_generalState, 0);
        }
    }

    /// <summary>
    /// 模型动作放大
    /// </summary>
    /// <param name="gameObj"></param>
    /// <param name="scale"></param>
    public void ScaleParticleSystem(GameObject gameObj, float scale)
    {
        // The true argument includes inactive children. Each particle system gets both its
        // startSize and its own transform scale multiplied, so a factor of 1.5 enlarges both, and
        // calling this twice compounds the factor.
        ParticleSystem[] childParticles = gameObj.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < childParticles.Length; i++)
        {
            //以下是粒子放大缩小尺寸计算公式
            childParticles[i].startSize *= scale;
            childParticles[i].transform.localScale *= scale;
        }
    }

    public GameObject AddCommonItem(GameObject parent, Vector3 pos)
    {
        return Civil.CommonItem.CivilCommonItem.AddCommonItem(parent, pos);
    }


    public string GetIconSpriteNameByQuality(byte quality)
    {
        return Assets.Scripts.utils.GameColorUtils.GetIconSpriteNameByQuality(quality);
    }

    public void DeleteAllChildren(Transform transform)
    {
        // Walks from the last child down. GameObject.Destroy is deferred to the end of the frame,
        // so the children still exist and keep their indices until then.
        for (int i = transform.childCount; i > 0; i--)
        {
            GameObject.Destroy(transform.GetChild(i - 1).gameObject);
        }
    }

    #endregion

    #region 模块跳转

    /// <summary>
    /// Routes a module id to its destination. isGuide marks gated branches and isUnlock holds the
    /// feature check; a locked gated branch shows the ex_sc_errorCode_tip_28 tooltip after the
    /// chain. close is set only by branches that leave for a scene, a camera move or a mission
    /// dialogue, and the calling panel is then closed. An id matching no branch does nothing.
    /// </summary>
    public void JumpToModule(int moduleId, WindowBase panel = null)
    {
        bool isUnlock = false;
        bool isGuide = false;
        bool close = false;

        if (moduleId == WindowResId.CardBagPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.BAG);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.CardBagPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.CardPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.CARD);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.CardPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.FriendPanel.Id)
        {
            // Friend, Strategos, GoldenTouch and Shop windows open without a feature check, so
            // they never show the locked tooltip.
            WindowStack.Instance.OpenWindow(WindowResId.FriendPanel, panel, true);
        }
        else if (moduleId == WindowResId.CruciataPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.TASK);
            if (isUnlock)
            {
                CruciataPanel cruciataPanel = WindowStack.Instance.OpenWindow(WindowResId.CruciataPanel, panel, true) as CruciataPanel;
                // The opened window is cast to CruciataPanel and ShowPanel is called on it right
                // after opening.
                cruciataPanel.ShowPanel();
            }
        }
        else if (moduleId == WindowResId.StrategosPanel.Id)
        {
            WindowStack.Instance.OpenWindow(WindowResId.StrategosPanel, panel, true);
        }
        else if (moduleId == WindowResId.GoldenTouchPanel.Id)
        {
            WindowStack.Instance.OpenWindow(WindowResId.GoldenTouchPanel, panel, true);
        }
        else if (moduleId == WindowResId.ConquestPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.CONQUEST);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.ConquestPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.VipShopPanel.Id)
        {
            isGuide = true;
            // The VIP shop is gated by GameCommonValue.OpenRecharge instead of a FunctionOpenVO
            // feature.
            isUnlock = GameCommonValue.OpenRecharge;
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.VipShopPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.GangPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.GANG);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.GangPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.RankPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.RANK);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.RankPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.AchievementPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.ACH);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.AchievementPanel, panel, true);
            }
        }
        else if (moduleId == WindowResId.StorePanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.STORE);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.StorePanel, panel, true);
            }
        }
        else if (moduleId == 62)
        {
            // When unlocked, this branch clears the house shop flag and enters the homestead
            // scene. When locked, it broadcasts the feature's not-open notice, and because isGuide
            // is set, the generic tooltip at the end is shown as well.
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.HOMESTEAD);
            if (isUnlock)
            {
                close = true;
                GlobalData.HouseDataMng.OpenShop = false;
                ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdHomestead);
            }
            else
            {
                Messenger.Broadcast<string>(GameEvent.UI_BROADCAST_NOTICE.ToString(), GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.HOMESTEAD));
            }
        }
        else if (moduleId == WindowResId.BigSailPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.BIG_SAIL);
            if (isUnlock)
            {
                // BigSailPanel is opened without the calling panel or the extra flag passed to the
                // other windows.
                WindowStack.Instance.OpenWindow(WindowResId.BigSailPanel);
            }
        }
        else if (moduleId == WindowResId.StoneMatrixPanel.Id)
        {
            isGuide = true;
            isUnlock = GlobalData.FunctionOpenVO.GetState(EFunctions.JIUGONG);
            if (isUnlock)
            {
                WindowStack.Instance.OpenWindow(WindowResId.StoneMatrixPanel, panel, true);
            }
        }
        else if (moduleId == 45)
        {
            // Ids 45 and 46 send the same camera broadcast, and both close the calling panel.
            close = true;
            Messenger.Broadcast("move_camera_to_last_city_and_enter");
        }
        else if (moduleId == 46)
        {
            close = true;
            Messenger.Broadcast("move_camera_to_last_city_and_enter");
        }
        else if (moduleId == 48)
        {
            close = true;
            Messenger.Broadcast("move_camera_to_current_city_and_open_option");
        }
        else if (moduleId == 1004)
        {
            close = true;
            // Opens the dialogue for the current main mission, sending its where and id fields
            // with the mission event.
            TaskData data = GlobalData.MissionDataMng.GetMainMission();
            Messenger.Broadcast(MissionEvent.MISSION_DIALOGUE.ToString(), data.where, data.id);
        }
        else if (moduleId == WindowResId.ShopPanel.Id)
        {
            WindowStack.Instance.OpenWindow(WindowResId.ShopPanel, panel, true);
        }

        if (close && panel != null) { panel.Close(); } //因关闭Window,panel有可能为Null 
        if (!isUnlock && isGuide)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("ex_sc_errorCode_tip_28"));
        }
    }

    #endregion

    public void ChangeParent(Transform child, Transform parent)
    {
        // Copies the parent's layer onto the child before reparenting, so NGUITools.SetLayer
        // applies it across the child's hierarchy. Assigning transform.parent afterwards keeps the
        // child's world position.
        NGUITools.SetLayer(child.gameObject, parent.gameObject.layer);
        child.parent = parent;
    }
}
