/*
 * Watches mission events and acts when the main mission's location is 0 or the current city. It
 * then opens the UI the mission's jumpEvent asks for: a dialogue panel chosen by the first line's
 * type, an award or name-input panel, or the achievement panel. Initialize checks the mission once
 * and submits any pending status entries. It then subscribes HandlerMission, Get_Mission and
 * CommitMission to Messenger, and Dispose removes the same three listeners. Several panels open
 * through ActionPriorityList, so they wait their turn at MissionDialogue priority. Status entries
 * are "missionId,state" strings parsed as int and byte.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Civil.Data.City;
using Civil.Data.Mission;
using UnityEngine;

/// <summary>
/// Summary:
/// 任务对话（剧情对话框）,可领奖的对话框
/// </summary>
public class MissionDialogueManager : WindowControl
{
    public BigMapInstance instance;
    private GameObject selectPrefab;                   // 预制体
    private GameObject awardPrefab;
    /// <summary>
    /// Set to true when SendMissionFinish submits a waiting mission and set to false when
    /// ShowMission handles an accepted one.
    /// </summary>
    private bool canShowMission = true;                 // 已接任务状态


    /// <summary>
    /// Makes only the first ShowMission call wait 0.1 s through DelayHandlerMission; later calls
    /// handle the mission at once.
    /// </summary>
    private bool isFirstEnterBigMap = true;

    /// <summary>
    /// Runs the same accepted-mission check as Get_Mission. It then submits status entries queued
    /// before this manager existed and clears that queue so they aren't submitted twice.
    /// Subscribing comes last.
    /// </summary>
    public override void Initialize()
    {
        if (GlobalData.MissionDataMng.GCMissionVo != null)
        {
            var vo = GlobalData.MissionDataMng.GetMainMission();
            var v = GlobalData.MissionDataMng.GCMissionVo.GetMissionById(vo.id);
            if (v != null && v.missionState == GcMissionVo.MissionState_ACCEPT)
            {
                HandlerMission();
            }
            Messenger.Broadcast<GcMissionVo>(MissionEvent.MISSION_CHANGED.ToString(), GlobalData.MissionDataMng.GCMissionVo);
        }
        //在任务检查完成后，如果有任务处于待提交状态则提交
        if (GlobalData.MissionDataMng.GC_MISSION_PUSH_STATUS_List.Count > 0)
        {
            CommitMission(GlobalData.MissionDataMng.GC_MISSION_PUSH_STATUS_List);
            GlobalData.MissionDataMng.GC_MISSION_PUSH_STATUS_List.Clear();
        }

        Messenger.AddListener<GcMissionVo>(MissionEvent.GET_MISSION.ToString(), Get_Mission);
        Messenger.AddListener(MissionEvent.CHECK_MISSION_FINISH.ToString(), HandlerMission);
        Messenger.AddListener<List<string>>(MissionEvent.COMMIT_MISSION.ToString(), CommitMission);
    }
    public override void Dispose()
    {
        Messenger.RemoveListener<GcMissionVo>(MissionEvent.GET_MISSION.ToString(), Get_Mission);
        Messenger.RemoveListener(MissionEvent.CHECK_MISSION_FINISH.ToString(), HandlerMission);
        Messenger.RemoveListener<List<string>>(MissionEvent.COMMIT_MISSION.ToString(), CommitMission);
    }

    /// <summary>
    /// The event's argument isn't read; the global mission data is checked instead, then
    /// MISSION_CHANGED is broadcast.
    /// </summary>
    void Get_Mission(GcMissionVo missionVo)
    {
        if (GlobalData.MissionDataMng.GCMissionVo != null)
        {
            var vo = GlobalData.MissionDataMng.GetMainMission();
            var v = GlobalData.MissionDataMng.GCMissionVo.GetMissionById(vo.id);
            if (v != null && v.missionState == GcMissionVo.MissionState_ACCEPT)
            {
                HandlerMission();
            }
            Messenger.Broadcast<GcMissionVo>(MissionEvent.MISSION_CHANGED.ToString(), GlobalData.MissionDataMng.GCMissionVo);
        }
    }

    /// <summary>
    /// Returns without acting if there is no mission data, the main mission isn't in it, or its
    /// location is neither 0 nor the current city. The mission state isn't checked here. Initialize
    /// and Get_Mission call this only for an accepted mission, but the CHECK_MISSION_FINISH
    /// listener calls it directly.
    /// </summary>
    void HandlerMission()
    {
        if (GlobalData.MissionDataMng.GCMissionVo == null)
        {
            return;
        }
        var baseData = GlobalData.MissionDataMng.GetMainMission();
        var mission = GlobalData.MissionDataMng.GCMissionVo.GetMissionById(baseData.id);
        if (mission == null)
        {
            return;
        }
        if (!baseData.where.Equals(0) && !baseData.where.Equals(GlobalData.CitySystemVo.CurrentCity))
        {
            return;
        }
        switch (baseData.jumpEvent)
        {
            case MissionEvent.JUMP_DIALOGUE:
                if (!baseData.where.Equals(0) && !baseData.where.Equals(GlobalData.CitySystemVo.CurrentCity))
                {
                    return;
                }
                var list_dialogue = GlobalData.MissionDataMng.GetDialogueById(baseData.talkId);
                // The first line's dialogue_type picks what opens. 0 opens nothing, 1 queues the
                // general dialogue panel, and 2 opens IntroDialoguePanel as a mission dialogue on
                // layer 8. 3 opens the movie clip panel, 4 opens the scene plot panel with scene
                // 101, and other values do nothing. The list must have at least one entry.
                switch (list_dialogue[0].dialogue_type)
                {
                    case 0:

                        break;
                    case 1:

                        // The queued action clears the priority manager's busy flag itself so the
                        // queue can move on.
                        ActionPriorityList.Add(new ActionPriority(UIPriority.MissionDialogue, () =>
                        {
                            AudioManager.Play(AudioEnum.Audio_Tips_Window);
                            GeneralDialoguePanel generalDia = WindowStack.Instance.OpenWindow(WindowResId.GeneralDialoguePanel) as GeneralDialoguePanel;
                            generalDia.SetData(baseData.talkId);
                            SingletonMono<UIPriorityManager>.Instance.busy = false;
                        }, gameObject));
                        break;
                    case 2:
                        AudioManager.Play(AudioEnum.Audio_Tips_Window);
                        var printPanel = new DialoguePanelData();
                        printPanel.dialogudId = baseData.talkId;
                        printPanel.isMissionDialgue = true;
                        printPanel.lay = 8;
                        IntroDialoguePanel panel = WindowStack.Instance.OpenWindow(WindowResId.IntroDialoguePanel) as IntroDialoguePanel;
                        panel.SetData(printPanel);
                        break;
                    case 3:
                        AudioManager.Play(AudioEnum.Audio_Tips_Window);
                        var panelData = new DialoguePanelData();
                        panelData.dialogudId = baseData.talkId;
                        MovieClipDialoguePanel ovie = WindowStack.Instance.OpenWindow(WindowResId.MovieClipDialoguePanel) as MovieClipDialoguePanel;
                        ovie.SetData(panelData);
                        break;
                    case 4:
                        AudioManager.Play(AudioEnum.Audio_Tips_Window);
                        var panel4 = WindowStack.Instance.OpenWindow(WindowResId.ScenePlotPanel) as ScenePlotPanel;
                        panel4.SetSceneData(101);
                        break;

                }
                break;
            case MissionEvent.JUMP_DIALOGUE_WITH_REWARD:
                if (!baseData.where.Equals(0) && !baseData.where.Equals(GlobalData.CitySystemVo.CurrentCity))
                {
                    return;
                }
                // Skips the event if the award panel is already open, so a second one isn't
                // stacked.
                if (WindowStack.Instance.IsWindowExist(WindowResId.NameDialogurePanel))
                {
                    return;
                }
                // Queued at MissionDialogue priority; the award panel receives the whole mission
                // data.
                ActionPriorityList.Add(new ActionPriority(UIPriority.MissionDialogue, () =>
                {
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    NameDialogurePanel nameDia = WindowStack.Instance.OpenWindow(WindowResId.NameDialogurePanel) as NameDialogurePanel;
                    nameDia.ShowAwards(baseData);
                }, gameObject));


                break;
            case MissionEvent.JUMP_INPUT_NAME:// 弹出输入名字面板
                if (!baseData.where.Equals(0) && !baseData.where.Equals(GlobalData.CitySystemVo.CurrentCity))
                {
                    return;
                }
                ActionPriorityList.Add(new ActionPriority(UIPriority.MissionDialogue, () =>
                {

                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    // Checked when the action runs rather than when it was queued; if the mission
                    // is already finished, the busy flag is cleared and no panel opens.
                    if (GlobalData.MissionDataMng.GCMissionVo.IsFinish(baseData.id))
                    {
                        SingletonMono<UIPriorityManager>.Instance.busy = false;
                        return;
                    }
                    NameDialogurePanel nameDia2 = WindowStack.Instance.OpenWindow(WindowResId.NameDialogurePanel) as NameDialogurePanel;
                    nameDia2.ShowInputName(baseData);
                }, gameObject));


                break;
            case MissionEvent.JUMP_VICTORY:// 成就
                if (!baseData.where.Equals(0) && !baseData.where.Equals(GlobalData.CitySystemVo.CurrentCity))
                {
                    return;
                }
                WindowStack.Instance.OpenWindow(WindowResId.AchievementPanel);
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// 发送任务完成事件
    /// </summary>
    void SendMissionFinish()
    {
        // Reads only the first pending status entry. If its state is waiting-submit, it submits
        // that mission, clears the whole pending list and sets the local mission's state to 5.
        var i = GlobalData.MissionDataMng.GC_MISSION_PUSH_STATUS_List.Count;
        if (i > 0)
        {
            var arg = GlobalData.MissionDataMng.GC_MISSION_PUSH_STATUS_List[0].Split(',');
            var missionId = int.Parse(arg[0]);
            var missionStatus = byte.Parse(arg[1]);
            if (missionStatus == GcMissionVo.MissionState_WAIT_SUBMIT)
            {
                canShowMission = true;
                MissionModel.Instance.CG_SUBMIT_MISSION(missionId);
                GlobalData.MissionDataMng.GC_MISSION_PUSH_STATUS_List.Clear();
                var missionvo = GlobalData.MissionDataMng.GCMissionVo.GetMissionById(missionId);
                if (missionvo != null)
                    missionvo.missionState = 5;//已完成未提交
            }
        }
    }

    /// <summary>
    /// 提交任务
    /// </summary>
    void CommitMission(List<string> list)
    {
        // Submits each entry whose state is waiting-submit; other entries are logged as errors and
        // skipped. An entry without a comma, or with non-numeric parts, makes Parse throw.
        for (int i = 0, j = list.Count; i < j; i++)
        {
            var arg = list[i].Split(',');
            var missionId = int.Parse(arg[0]);
            var missionStatus = byte.Parse(arg[1]);
            if (missionStatus == GcMissionVo.MissionState_WAIT_SUBMIT)
            {
                MissionModel.Instance.CG_SUBMIT_MISSION(missionId);
            }
            else
            {
                Debug.LogError("提交任务状态错误:" + missionId + "," + missionStatus);
            }
        }
    }

    /// <summary>
    /// 提示
    /// </summary>
    void ShowMission()
    {

        // Keeps the type-0 missions with state 3, then handles the first one only if its state
        // also equals MissionState_ACCEPT. On the first entry to the big map, the handling is
        // delayed.
        var missionList = GlobalData.MissionDataMng.GCMissionVo.GetMissionByType(0);
        if (missionList.Count <= 0)
        {
            return;
        }
        missionList = missionList.Where(i => i.missionState == 3).ToList();
        if (missionList.Count <= 0) { return; }
        var state = missionList[0].missionState;

        if (state == GcMissionVo.MissionState_ACCEPT)
        {
            canShowMission = false;
            if (isFirstEnterBigMap)
            {
                StartCoroutine(DelayHandlerMission());
            }
            else
            {
                HandlerMission();
            }


            return;
        }
    }

    /// <summary>
    /// 主界面湮灭时，开启主线任务剧情的时候，再去加载界面，会有0.几秒种的差距，延缓打开任务剧情
    /// </summary>
    /// <returns></returns>
    IEnumerator DelayHandlerMission()
    {
        // The flag is cleared before waiting, so only the first call takes the delayed path. The
        // 0.1 s wait lets the main interface load before the mission UI opens.
        isFirstEnterBigMap = false;
        yield return new WaitForSeconds(0.1f);
        HandlerMission();
    }
}
