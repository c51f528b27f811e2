/*
 * Guide step that hands all its dialogue lines to the intro dialogue window at once and finishes
 * when that window broadcasts MISSION_DIALOG_CLOSE. RunCurAction turns every entry of actionList
 * into DialogueData and opens IntroDialoguePanel with battleGuid set. OnDone then broadcasts
 * BATTLE_SHOW_DIALOG_END, matching the start event BattleGuidePanel sent for dialogue steps.
 */
using SimpleJson;
using System.Collections.Generic;
class ShowDialogAction : BasicAction {
    public ShowDialogAction() {
    }
    /// <summary>
    /// 初始化事件监听
    /// </summary>
    protected override void InitEventListeners() {
        base.InitEventListeners();
        Messenger.AddListener(MissionEvent.MISSION_DIALOG_CLOSE.ToString(), OnDialogEnd);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    protected override void RemoveEventListeners() {
        base.RemoveEventListeners();
        Messenger.RemoveListener(MissionEvent.MISSION_DIALOG_CLOSE.ToString(), OnDialogEnd);
    }

    protected override void OnDone() {
        base.OnDone();
        //对话播放完成
        Messenger.Broadcast(BattleEvent.BATTLE_SHOW_DIALOG_END.ToString());
    }
    public override void Run(int index, JsonObject jd) {
        base.Run(index, jd);
    }
    private void OnDialogEnd() {
        OnDone();
    }
    protected override void RunNextAction() {
        base.RunNextAction();
        // Jumps the index to the end so one advance consumes the whole list, since every line was
        // already passed to the window.
        actionIndex = actionCount;
    }
    protected override void RunCurAction() {
        List<DialogueData> list = new List<DialogueData>();
        // Reads actionList rather than curAction, so all lines go into one window.
        for (int i = 0, iMax = actionList.Count; i < iMax; ++i) {
            JsonObject jsonObject = (JsonObject)actionList[i];
            DialogueData vo = new DialogueData();
            vo.icon_id = int.Parse(jsonObject["icon"].ToString());
            vo.resource_id = jsonObject["name"].ToString();
            vo.content = jsonObject["content"].ToString();
            vo.audio = int.Parse(jsonObject["audio"].ToString());
            vo.side = int.Parse(jsonObject["side"].ToString());
            //出战武将id
            vo.role_id = int.Parse(jsonObject["icon"].ToString());
            list.Add(vo);
        }
        DialoguePanelData dialogueData = new DialoguePanelData();
        dialogueData.dialogudId = 0;
        dialogueData.isMissionDialgue = false;
        dialogueData.lay = 8;
        dialogueData.battleGuid = true;
        dialogueData.dialogueList = list;
        // Relies on OpenWindow returning an IntroDialoguePanel for this resource id, since the
        // result is used directly.
        var introDialoguePanelResult = WindowStack.Instance.OpenWindow(WindowResId.IntroDialoguePanel) as IntroDialoguePanel;
        introDialoguePanelResult.SetData(dialogueData);
    }
}
