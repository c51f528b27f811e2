/*
 * Base for red-dot hints: Awake hides the SpriteHint child and routes new-mission, mission-accept
 * and level-up messages into the empty virtual OnUpdateRedTips that subclasses override. Accepting
 * a mission also clears isOpen before that refresh. A subclass that overrides Awake or OnDestroy
 * must call the base, so the three listeners are added and removed in pairs.
 */
using UnityEngine;
using Civil.Data.Mission;

public class BaseRedTips : MonoBehaviour
{
    protected GameObject goHint;
    protected bool isOpen=false;

    protected virtual void Awake()
    {
        goHint = transform.Find("SpriteHint").gameObject;
        goHint.SetActive(false);
        Messenger.AddListener<int>(MissionEvent.SHOW_NEW_MISSION.ToString(), onCheckTip);
        Messenger.AddListener<GcMissionVo>(MissionEvent.MissionMessage_GC_ACCEPT.ToString(), UpdateMission);
            Messenger.AddListener("player_level_update", OnUpdateRedTips);
    }

    protected virtual void UpdateMission(GcMissionVo arg1)
    {
        isOpen = false;
        OnUpdateRedTips();
    }

    protected virtual void OnDestroy()
    {
        Messenger.RemoveListener<int>(MissionEvent.SHOW_NEW_MISSION.ToString(), onCheckTip);
        Messenger.RemoveListener<GcMissionVo>(MissionEvent.MissionMessage_GC_ACCEPT.ToString(), UpdateMission);
        Messenger.RemoveListener("player_level_update", OnUpdateRedTips);
    }

    protected virtual void onCheckTip(int arg1)
    {
        OnUpdateRedTips();
    }

    protected virtual void OnUpdateRedTips()
    {
    }
}
