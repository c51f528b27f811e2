/*
 * Shows a list of DialogueData lines in a panel that slides up from the bottom of the screen, one
 * line per click. SetData picks the list, either given directly or looked up by id. It may fade in
 * a background and plays the opening slide; when the slide ends, the first line appears and
 * CheckClick re-enables clicks after a short delay. Each click calls ShowDialogue, which lays out
 * name, icon and text for the speaker's side, plays the line's audio and advances dialogueIndex.
 * Once the index passes the end, the panel slides out. It then broadcasts a finish event, or for
 * mission and battle-guide dialogues runs FinishDialogue through the UI priority queue before
 * closing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IntroDialoguePanel : DomamolDialogBase
{
    /// <summary>
    /// Seconds between showing a line and CheckClick reopening the click gate, so fast repeated
    /// clicks can't skip lines.
    /// </summary>
    private readonly float canClickTime = 0.4f;
    /// <summary>
    /// UiAnimation uses these durations: the panel slides in over 0.6 s and slides out over 0.2 s.
    /// </summary>
    private readonly float f_openDuration = 0.6f;
    private readonly float f_closeDuration = 0.2f;

    private readonly float f_showIconDuration = 0.2f;
    private readonly float f_hideIconDuration = 0.2f;

    /// <summary>
    /// Off-screen and resting positions of the sliding bottom tween; UiAnimation moves between
    /// these two.
    /// </summary>
    private readonly Vector3 vec3_buttom = new Vector3(0f, -500f, 0f);
    private readonly Vector3 vec3_buttom_end = new Vector3(0f, 130f, 0f);
    /// <summary>
    /// Content label and name positions for each speaker side: left for side 0, right for side 1,
    /// center when role_id is 1.
    /// </summary>
    private Vector3 vec3_center = new Vector3(-365f, 66f, 0f);
    private Vector3 vec3_left = new Vector3(-269f, 66f, 0f);
    private Vector3 vec3_right = new Vector3(-400f, 66f, 0f);
    private Vector3 vec3_nameleft = new Vector3(-240f, 94f, 0f);
    private Vector3 vec3_nameright = new Vector3(300f, 94f, 0f);
    private Vector3 vec3_namebgleft = new Vector3(-99, 99f, 0f);
    private Vector3 vec3_namebgright = new Vector3(170f, 99f, 0f);

    /// <summary>
    /// Local positions of the next-line indicator for side 0 and side 1.
    /// </summary>
    private Vector3 vec3_nextleft = new Vector3(532f, -85f, 0f);
    private Vector3 vec3_nextleft_up = new Vector3(532f, -65f, 0f);
    private Vector3 vec3_nextright = new Vector3(-532f, -85f, 0f);
    private Vector3 vec3_nextright_up = new Vector3(-532f, -65f, 0f);

    /// <summary>
    /// Audio id of the line now playing, kept so ShowDialogue can stop it before the next line;
    /// empty means nothing to stop.
    /// </summary>
    private string str_audioId = string.Empty;

    private readonly float f_delayTime = 0.5f;

    /// <summary>
    /// Click gate: cleared on each accepted click and by SetData, and set again only by CheckClick
    /// after canClickTime.
    /// </summary>
    private bool canClick = false;
    private List<DialogueData> list_dialogue = new List<DialogueData>();
    /// <summary>
    /// True sends the end of the dialogue through the priority queue and FinishDialogue; false,
    /// with isBattleGuid also false, takes the direct path that broadcasts DIALOGUE_FINISH.
    /// </summary>
    private bool isMissionDialgue = true;

    /// <summary>
    /// Index of the next line to show; ShowDialogue increments it and resets it to 0 once it has
    /// run past the end.
    /// </summary>
    private int dialogueIndex;
    private bool isBattleGuid = false;

    /// <summary>
    /// Icon position for a left-side speaker; for the right side, x is mirrored as tp_texture.width
    /// minus 170, e.g. width 1000 gives 830.
    /// </summary>
    Vector3 texture_left_vect = new Vector3(170f, 0, -1000);

    private TweenPosition tp_buttom;
    private UISprite sprite_bg;
    private UISprite sprite_buttombg;
    private TweenPosition tp_skin;
    private UILabel label_content;
    private UISprite sprite_topbg;
    private GameObject texture_icon;
    private UILabel label_name;
    private UITexture texture_bg;
    private TweenAlpha ta_textureBg;
    private UITexture tp_texture;
    private UITexture sprite_namebg;
    private float f_clickTimer;

    /// <summary>
    /// Hooks the click handler and looks up child widgets by path; mask clicks are allowed so a
    /// click anywhere on the panel advances the dialogue. These references must be set before
    /// SetData or ShowDialogue run.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();

        OnClick += OnClickSpriteBg;
        allowMaskClick = true;

        sprite_bg = this.Find("Sprite_Bg") as UISprite;
        texture_bg = this.Find("Texture_Bg") as UITexture;
        ta_textureBg = this.Find("Texture_Bg_alpha") as TweenAlpha;
        tp_texture = Find("Texture") as UITexture;
        tp_buttom = Find("TextureTween") as TweenPosition;
        label_content = this.Find("Texture/Label_Content") as UILabel;
        texture_icon = this.Find("Texture/ButtomLeft/Texture_Strategos") as GameObject;
        label_name = this.Find("Texture/Label_Name") as UILabel;
        sprite_namebg = this.Find("Texture/Sprite_Frame0") as UITexture;
        tp_skin = this.Find("Texture/Sprite_Next") as TweenPosition;
    }

    protected void goBack()
    {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        Close();
    }

    /// <summary>
    /// Lays out the speaker area from role_id. 0 shows resource_id as the name with no icon. 1
    /// hides name and icon and centers the text. Any other value builds that role's prefab into
    /// texture_icon. side 0 or 1 picks left or right placement, and the name background is flipped
    /// horizontally on the right.
    /// </summary>
    private void UpdateIcon(DialogueData data)
    {
        if (data.role_id.Equals(0)) // 不配置，那就默认是配武将的Name字段
        {
            NGUITools.SetActive(texture_icon, false);
            if (data.side.Equals(0))
            {
                label_content.transform.localPosition = vec3_left;
                tp_skin.transform.localPosition = vec3_nextleft;
                // The indicator bobs from y -85 to -65 at x equal to half the texture width minus
                // 100; e.g. width 1000 gives x 400.
                tp_skin.from = new Vector3(tp_texture.width / 2 - 100, -85, 0f);
                tp_skin.to = new Vector3(tp_texture.width / 2 - 100, -65, 0f);

                label_name.pivot = UIWidget.Pivot.Left;
                label_name.transform.localPosition = vec3_nameleft;
                sprite_namebg.flip = UIBasicSprite.Flip.Nothing;
                sprite_namebg.transform.localPosition = vec3_namebgleft;
            }
            else if (data.side.Equals(1))
            {
                label_content.transform.localPosition = vec3_right;
                tp_skin.transform.localPosition = vec3_nextright;
                tp_skin.from = new Vector3(tp_texture.width / 2 - 100, -85, 0f);
                tp_skin.to = new Vector3(tp_texture.width / 2 - 100, -65, 0f);
                label_name.pivot = UIWidget.Pivot.Right;
                label_name.transform.localPosition = vec3_nameright;
                sprite_namebg.flip = UIBasicSprite.Flip.Horizontally;
                sprite_namebg.transform.localPosition = vec3_namebgright;
            }
            label_name.text = data.resource_id;
            NGUITools.SetActive(label_name.gameObject, true);
        }
        else if (data.role_id.Equals(1))
        {
            NGUITools.SetActive(texture_icon, false);
            label_content.transform.localPosition = vec3_center;
            label_name.text = string.Empty;
            NGUITools.SetActive(label_name.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(texture_icon, true);
            GameObject icon = Util.Instance.CreateStrategosPrefab(texture_icon, data.role_id);
            label_name.text = data.resource_id;

            if (data.side.Equals(0))
            {
                label_content.transform.localPosition = vec3_left;
                texture_icon.transform.localPosition = texture_left_vect;
                
                tp_skin.transform.localPosition = vec3_nextleft;

                tp_skin.from = new Vector3(tp_texture.width / 2 - 100, -85, 0f);
                tp_skin.to = new Vector3(tp_texture.width / 2 - 100, -65, 0f);

                label_name.pivot = UIWidget.Pivot.Left;
                label_name.transform.localPosition = vec3_nameleft;
                sprite_namebg.flip = UIBasicSprite.Flip.Nothing;
                sprite_namebg.transform.localPosition = vec3_namebgleft;
            }
            else if (data.side.Equals(1))
            {
                label_content.transform.localPosition = vec3_right;
                // Mirrors the left icon x across the texture width and keeps its depth of -1000.
                texture_icon.transform.localPosition = new Vector3(tp_texture.width - texture_left_vect.x, 0, texture_left_vect.z);
                tp_skin.transform.localPosition = vec3_nextright;

                tp_skin.from = new Vector3(tp_texture.width / 2 - 100, -85, 0f);
                tp_skin.to = new Vector3(tp_texture.width / 2 - 100, -65, 0f);

                label_name.pivot = UIWidget.Pivot.Right;
                label_name.transform.localPosition = vec3_nameright;
                sprite_namebg.flip = UIBasicSprite.Flip.Horizontally;
                sprite_namebg.transform.localPosition = vec3_namebgright;
            }
            NGUITools.SetActive(label_name.gameObject, true);
        }
    }

    /// <summary>
    /// Ignored while canClick is false; otherwise plays a sound and closes the gate. While lines
    /// remain, it shows the next one and schedules CheckClick. Once the index is past the end, it
    /// passes the last line to ShowDialogue, which then runs the closing path and leaves clicks
    /// off.
    /// </summary>
    void OnClickSpriteBg(GameObject go)
    {
        if (!canClick)
        {
            return;
        }
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        canClick = false;
        if (dialogueIndex < list_dialogue.Count)
        {
            ShowDialogue(list_dialogue[dialogueIndex]);
            Invoke("CheckClick", canClickTime);
        }
        else
        {
            ShowDialogue(list_dialogue[list_dialogue.Count - 1]);
        }
    }
    /// <summary>
    /// Stops the previous line's audio, then either shows one line or, once dialogueIndex has
    /// passed the last line, ends the dialogue.
    /// </summary>
    void ShowDialogue(DialogueData dialogueVo)
    {
        if (!string.IsNullOrEmpty(str_audioId))
        {
            AudioManager.Stop(str_audioId);
        }
        str_audioId = string.Empty;

        // End of dialogue: the index returns to 0 and clicks stay off. The background fades out
        // only if the first line set one, matching the fade-in SetData started.
        if (dialogueIndex > list_dialogue.Count - 1)
        {
            dialogueIndex = 0;
            canClick = false;

            if (!list_dialogue[dialogueIndex].bg_id.Equals(0))
            {
                ta_textureBg.PlayReverse();
            }

            // Plain dialogue: builds the current role's prefab into the icon slot and slides the
            // panel out. Then it broadcasts DIALOGUE_FINISH, resets the state, shows the big map
            // and closes.
            if (!isMissionDialgue && !isBattleGuid)
            {
                var strategos = GlobalData.Strategosvo.CurrentStrategos;
                GameObject icon = Util.Instance.CreateStrategosPrefab(texture_icon, strategos.StrategosId);
                UiAnimation(true, () =>
                {
                    Messenger.Broadcast(MissionEvent.DIALOGUE_FINISH.ToString());
                    isMissionDialgue = true;
                    list_dialogue.Clear();
                    Messenger.Broadcast(BigMapEvent.SHOW_BIGMAP.ToString(), true);
                    goBack();
                });
            }
            else
            {
                // Mission or battle-guide dialogue: queued at MissionDialogue priority. The
                // slide-out starts and the busy flag clears as soon as the action runs;
                // FinishDialogue and the close wait for the slide to end. Battle guides close
                // without showing the big map.
                ActionPriorityList.Add(new ActionPriority(UIPriority.MissionDialogue, () =>
                {
                    UiAnimation(true, () =>
                    {
                        FinishDialogue();
                        if (!isBattleGuid)
                        {
                            Messenger.Broadcast(BigMapEvent.SHOW_BIGMAP.ToString(), true);
                            goBack();
                        }
                        else
                        {
                            Close();
                        }
                    });
                    SingletonMono<UIPriorityManager>.Instance.busy = false;
                }, gameObject));
            }
            return;
        }
        UpdateIcon(dialogueVo);
        string content = dialogueVo.content;
        // Each "####" in the text is replaced with the player's name coloured green.
        if (content.Contains("####"))
        {
            content = content.Replace("####", Util.Instance.GetStringColor(GlobalData.PlayerVo.playerName, ColorType.Green));
        }
        label_content.text = content;
        // Audio id 0 means the line has no voice; otherwise it is played and remembered so the
        // next call can stop it.
        if (list_dialogue.Count > 0)
        {
            if (dialogueVo.audio != 0)
            {
                AudioManager.Play(dialogueVo.audio.ToString());
                str_audioId = dialogueVo.audio.ToString();
            }
        }
        // When this reaches the list count, the next click ends the dialogue.
        dialogueIndex++;
        return;
    }

    /// <summary>
    /// 数据在这里
    /// </summary>
    /// <param name="panelData"></param>
    public void SetData(DialoguePanelData panelData)
    {
        // If the scene has a TextureBg object, its LabelVersion and TextureLogo objects are hidden
        // while the dialogue plays.
        GameObject textureBg = GameObject.Find("TextureBg");
        if (textureBg != null)
        {
            GameObject logo = GameObject.Find("LabelVersion");
            if (logo != null)
            {
                NGUITools.SetActive(logo, false);
                TextureProxy BG = TextureProxy.GetProxy(logo);
                BG.SetTextureName("Texture/MissionBg/10001");
            }

            Transform textureLogo = textureBg.transform.Find("TextureLogo");
            if (textureLogo != null)
                NGUITools.SetActive(textureLogo.gameObject, false);
        }
        // The given list is used when present; otherwise it is loaded by dialogudId. When
        // panelData is null, the current list and flags are kept. The content label is cleared so
        // old text isn't shown during the slide-in.
        if (panelData != null)
        {
            var dialogudId = panelData.dialogudId;
            var isMissionDialgue = panelData.isMissionDialgue;
            var lay = panelData.lay;
            var battleGuid = panelData.battleGuid;
            int id = (int)dialogudId;
            this.isMissionDialgue = (bool)isMissionDialgue;
            gameObject.layer = (int)lay;
            if (battleGuid != null)
            {
                isBattleGuid = (bool)battleGuid;
            }

            var list = panelData.dialogueList;
            if (list != null)
            {
                list_dialogue = list;
            }
            else
            {
                list_dialogue = GlobalData.MissionDataMng.GetDialogueById(id);
            }
            
            label_content.text = string.Empty;
        }

        // Clicks stay off until the opening slide ends and CheckClick runs.
        canClick = false;

        // The background for the whole dialogue comes from the line at dialogueIndex, which is 0
        // at first. bg_id 0 makes the texture fully transparent instead of fading it in.
        if (!list_dialogue[dialogueIndex].bg_id.Equals(0))
        {
            TextureProxy.SetProxyTexture(texture_bg, "Texture/MissionBg/" + list_dialogue[dialogueIndex].bg_id);
            ta_textureBg.ResetToBeginning();
            ta_textureBg.PlayForward();
        }
        else
        {
            texture_bg.color = new Color(1f, 1f, 1f, 0f);
        }

        // Plain dialogue slides in at once. Mission and battle-guide dialogues queue the slide at
        // MissionDialogue priority, hide the big map first and clear the busy flag only after the
        // slide ends. Either way, the first line is shown, or the panel closes if the list is
        // empty, and CheckClick is scheduled.
        if (!this.isMissionDialgue && !isBattleGuid)
        {
            UiAnimation(false, () =>
            {
                if (dialogueIndex < list_dialogue.Count)
                {
                    ShowDialogue(list_dialogue[dialogueIndex]);
                }
                else
                {
                    goBack();
                }
                Invoke("CheckClick", canClickTime);
            });
        }
        else
        {
            ActionPriorityList.Add(new ActionPriority(UIPriority.MissionDialogue, () =>
            {
                Messenger.Broadcast<bool>(BigMapEvent.SHOW_BIGMAP.ToString(), false);
                UiAnimation(false, () =>
                {
                    if (dialogueIndex < list_dialogue.Count)
                    {
                        ShowDialogue(list_dialogue[dialogueIndex]);
                    }
                    else
                    {
                        goBack();
                    }
                    Invoke("CheckClick", canClickTime);
                    SingletonMono<UIPriorityManager>.Instance.busy = false;
                });
            }, gameObject));
        }
    }

    /// <summary>
    /// For a mission dialogue, takes the first accepted main mission and looks up its task row. It
    /// then passes the row's talkId and the mission id to MissionModel.CG_MISSION_TALK, so at least
    /// one such mission must exist. Otherwise it broadcasts DIALOGUE_FINISH. In both cases it
    /// returns to mission mode and empties the list.
    /// </summary>
    public void FinishDialogue()
    {
        if (isMissionDialgue)
        {
            var list = GlobalData.MissionDataMng.GCMissionVo.GetMissionByTypeState(Civil.Data.Mission.GcMissionVo.MissionType_MAIN, Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT);
            var dataTask = (TaskData)DATA.GetItemInFileById("task", list[0].missionId);
            MissionModel.Instance.CG_MISSION_TALK(dataTask.talkId, list[0].missionId);
        }
        else
        {
            Messenger.Broadcast(MissionEvent.DIALOGUE_FINISH.ToString());
        }
        isMissionDialgue = true;
        list_dialogue.Clear();
    }
    /// <summary>
    /// 防止Click快速连击
    /// </summary>
    private void CheckClick()
    {
        // Reopens the click gate; called through Invoke by name, so the method name must stay as
        // it is.
        if (!canClick)
        {
            canClick = true;
        }
    }

    /// <summary>
    /// Slides the bottom tween after a 0.5 s delay. true moves it from the resting y 130 down to y
    /// -500 over 0.2 s; false moves it up from y -500 to y 130 over 0.6 s. A callback replaces the
    /// tween's finish handlers; with none they are cleared, so a callback from an earlier slide
    /// can't fire.
    /// </summary>
    private void UiAnimation(bool isUnfold, System.Action callback = null)
    {
        Vector3 from = vec3_buttom_end;
        Vector3 to = vec3_buttom_end;
        float duration = 0f;
        if (isUnfold)
        {
            to = vec3_buttom;
            duration = f_closeDuration;
        }
        else
        {
            from = vec3_buttom;
            duration = f_openDuration;
        }

        tp_buttom.delay = f_delayTime;
        tp_buttom.from = from;
        tp_buttom.to = to;
        tp_buttom.duration = duration;
        if (callback != null)
        {
            tp_buttom.SetOnFinished(delegate { callback(); });
        }
        else
        {
            tp_buttom.onFinished.Clear();
        }
        tp_buttom.ResetToBeginning();
        tp_buttom.PlayForward();
    }
}

/// <summary>
/// Settings passed to SetData: the dialogue id used when dialogueList is null, the panel's layer,
/// and the flags that choose how the dialogue ends.
/// </summary>
public class DialoguePanelData
{
    public int dialogudId;
    public List<DialogueData> dialogueList;
    public int lay;
    public bool battleGuid;
    public string bg;
    public bool isMissionDialgue;
}
