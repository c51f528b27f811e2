/*
 * Drives the grow-mission button's hint. Awake replays each reward mission flagged FinishShow as a
 * commit notice and clears the flag, so each one is replayed only once. It then listens for new
 * commit notices and reward messages. A commit notice queues an achievement tooltip by UI priority
 * and lights the hint at once; a reward message sets the hint from whether any reward can still be
 * claimed.
 */
using UnityEngine;
using System.Collections.Generic;
using Module.MissionGuid.Controller;
using Civil.Data.Mission;

public class ItemButtonGrowMission : MonoBehaviour
{
    GameObject goHint;

    void Awake()
    {
        goHint = transform.Find("SpriteHint").gameObject;
        Dictionary<int, GrowMissionVO> rewardMissions = GlobalData.GrowMissionMng.RewardMissions;
        foreach (KeyValuePair<int, GrowMissionVO> kv in rewardMissions)
        {
            if (kv.Value.FinishShow)
            {
                new_grow_mission_can_commit(kv.Key);
                kv.Value.FinishShow = false;
            }
        }
        Messenger.AddListener<int>("new_grow_mission_can_commit", new_grow_mission_can_commit);
        Messenger.AddListener(MissionEvent.MissionMessage_GC_Reward.ToString(), GC_GROW_UP_MISSION_RECEIVE);
        // Syncs the hint with the current reward state, which can hide it again even if a replayed
        // notice just lit it.
        GC_GROW_UP_MISSION_RECEIVE();
    }

    void GC_GROW_UP_MISSION_RECEIVE()
    {
        bool isShowTips = GlobalData.GrowMissionMng.HasCanGetRewardMission;
        goHint.SetActive(isShowTips);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<int>("new_grow_mission_can_commit", new_grow_mission_can_commit);
        Messenger.RemoveListener(MissionEvent.MissionMessage_GC_Reward.ToString(), GC_GROW_UP_MISSION_RECEIVE);
    }

    void new_grow_mission_can_commit(int missionId)
    {
        ActionPriorityList.Add(new ActionPriority(UIPriority.AchievementReward, () =>
        {
            ApplicationGlobal.tooltip.TooltipAchievementComplete(missionId);
        }));
        goHint.SetActive(true);
    }
}
