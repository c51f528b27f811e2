using Civil.Const;
using System.Collections.Generic;
using Civil.Data.Card;
using UnityEngine;

/// <summary>
/// The tips of the game, each a control built once from its view under Resources/UI/Tooltip/ on the alert layer:
/// error messages, the property tip, card and skill tips of the battle, the chat scroller, achievement tips and the
/// tip of an item, card or skill held down.
/// </summary>
public class TooltipManager
{
    public const string ViewPath = "UI/Tooltip/";
    private readonly Dictionary<string, WindowControl> tips = new Dictionary<string, WindowControl>();

    public TooltipManager()
    {
        Messenger.AddListener<AwardVo>(AwardEvent.AWAED_ITEM_INFORMATION.ToString(), OnItemInformation);
    }

    /// <summary>The item tip is built on the first item, card or skill held down; built, it takes the event itself.</summary>
    private void OnItemInformation(AwardVo award)
    {
        WindowControl tip;
        if (tips.TryGetValue(typeof(ItemToolTipsPanel).Name, out tip) && tip != null)
            return;
        Get<ItemToolTipsPanel>();
        Messenger.Broadcast<AwardVo>(AwardEvent.AWAED_ITEM_INFORMATION.ToString(), award);
    }

    private T Get<T>() where T : WindowControl
    {
        WindowControl tip;
        string name = typeof(T).Name;
        if (tips.TryGetValue(name, out tip) && tip != null)
            return (T)tip;
        T built = WindowLayer.Builder<T>(ViewPath + name, WindowLayerDefinition.Alert);
        GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.Alert), built.gameObject);
        built.Initialize();
        tips[name] = built;
        return built;
    }

    public void TooltipErrorMessage(string message)
    {
        Get<ErrorMessageTooltip>().SetData(message);
    }

    public PropertyTooltip PropertyTooltip
    {
        get { return Get<PropertyTooltip>(); }
    }

    public void TooltipCardInfo(CardVO card)
    {
        TooltipCardInfo tip = Get<TooltipCardInfo>();
        tip.gameObject.SetActive(true);
        tip.ShowBigCardView(card);
    }

    public void TooltipSkillInfo(GeneralSkillDataVO skill, Vector3 position)
    {
        TooltipSkillInfo tip = Get<TooltipSkillInfo>();
        tip.gameObject.SetActive(true);
        tip.transform.position = position;
        tip.UpdateSkillInfo(skill);
    }

    public void TooltipChatScroll(string message)
    {
        Get<ChatScrollTooltip>().PutMsgInQueue2ScrollShow(message);
    }

    public void TooltipAchievementComplete(int missionId)
    {
        Get<AchievementCompleteTooltip>().SetData(missionId);
    }

    /// <summary>Hides the card and skill tips of the battle.</summary>
    public void CloseBattleTooltip()
    {
        foreach (string name in new[] { typeof(TooltipCardInfo).Name, typeof(TooltipSkillInfo).Name })
        {
            WindowControl tip;
            if (tips.TryGetValue(name, out tip) && tip != null)
                tip.gameObject.SetActive(false);
        }
    }

    /// <summary>Destroys every tip; the next use builds it again.</summary>
    public void CloseAllTipsPanel()
    {
        foreach (WindowControl tip in tips.Values)
        {
            if (tip == null)
                continue;
            tip.Dispose();
            Object.Destroy(tip.gameObject);
        }
        tips.Clear();
    }
}
