/*
 * Plays a list of DialogueData lines one at a time in a panel where each click shows the next
 * line. SetData takes the lines either from the mission data by dialogudId or from a list passed
 * in. It can also fade in a background texture, then shows the entry at dialogueIndex and
 * schedules CheckClick so clicks are accepted only canClickTime seconds later. OnClickSpriteBg and
 * UpdateDialogue share dialogueIndex, canClick and str_audioId: each accepted click shows the next
 * line with its voice clip, stopping the previous clip. Once the index passes the end, the panel
 * resets, clears the list and closes, first sending a mission talk request or a broadcast
 * depending on isBattleGuid. For dialogueId 20002 it runs PlayEyeEffect before closing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Civil.Data.Scene;
using System.Collections;
using System.Collections.Generic;

public class MovieClipDialoguePanel : JallavanDialogBase
{
    private int dialogueIndex;
    private List<DialogueData> list_dialogue;
    private float f_clickTimer = 0f;
    private bool canClick = false;
    /// <summary>
    /// Seconds between showing a line and accepting the next click, used with Invoke("CheckClick").
    /// </summary>
    private readonly float canClickTime = 0.4f;
    /// <summary>
    /// Audio id started for the line on screen, kept so the next UpdateDialogue can stop it; empty
    /// when no clip is playing.
    /// </summary>
    private string str_audioId = string.Empty;

    private UILabel label_content;
    private TweenAlpha ta_content;
    private UITexture texture_bg;
    private TweenAlpha ta_bg;
    private UISprite sprite_eyeTop;
    private UISprite sprite_eyeButtom;
    private UISprite texture_bg1;

    private int dialogueId;
    private bool isBattleGuid = false;
    protected override void Initialize()
    {
        base.Initialize();

        OnClick += OnClickSpriteBg;
		allowMaskClick = true;
		texture_bg = Find("Texture_BG") as UITexture;
		ta_bg = texture_bg.GetComponent<TweenAlpha>();
		label_content = Find("Label_Content") as UILabel;
        ta_content = label_content.GetComponent<TweenAlpha>();

        sprite_eyeTop = Find("Sprite_EyeTop") as UISprite;
        sprite_eyeButtom = Find("Sprite_EyeButtom") as UISprite;
        texture_bg1 = Find("Texture_BG1") as UISprite;
	}

    /// <summary>
    /// Fills the panel from Temp and shows the first pending line; clicks stay blocked until
    /// CheckClick runs.
    /// </summary>
    public void SetData(DialoguePanelData Temp)
    {
        if (Temp != null)
        {
            // A nonzero id loads the lines from mission data and broadcasts the guide open event;
            // a zero id uses the list carried in Temp instead.
            if (Temp.dialogudId != 0)
            {
                dialogueId = Temp.dialogudId;
                Messenger.Broadcast<int>(NewGuideEvent.MOVIECLIPDIALOGUEPANEL_OPEN.ToString(), 52);
                list_dialogue = GlobalData.MissionDataMng.GetDialogueById(dialogueId);
            }
            else
            {
                dialogueId = 0;
                if (Temp.dialogueList!=null)
			    {
				    list_dialogue=Temp.dialogueList as List<DialogueData>;
			    }
            }
            // The layer is only overridden when Temp.lay is nonzero.
            if (Temp.lay != 0)
            {
                this.gameObject.layer = Temp.lay;
            }
            isBattleGuid = Temp.battleGuid;
            if (Temp.bg!=null)
            {
                string bg = (string)Temp.bg;
                TextureProxy.SetProxyTexture(texture_bg, "Texture/sixTexture/" + bg);
                NGUITools.SetActive (texture_bg.gameObject, true);
                // Resetting before PlayForward makes the fade restart from its start on every
                // call, not only the first.
                ta_bg.ResetToBeginning();
                ta_bg.PlayForward();
            }
            else
            {
                NGUITools.SetActive(texture_bg.gameObject, false);
            }
        }

        canClick = false;

        // dialogueIndex is only reset to 0 when UpdateDialogue runs past the end, so this shows
        // the entry where the previous run stopped, normally 0.
        if (dialogueIndex < list_dialogue.Count)
        {
            UpdateDialogue(list_dialogue[dialogueIndex]);
        }

        Invoke("CheckClick", canClickTime);
    }

    /// <summary>
    /// Shows the entry at dialogueIndex and advances the index, or ends the dialogue once the index
    /// is past the last entry. The text is read from list_dialogue[dialogueIndex]; dialogueVo
    /// supplies only the audio id. With 3 entries, calls at index 0, 1 and 2 show lines and leave
    /// the index at 3; the next call takes the end branch.
    /// </summary>
    private void UpdateDialogue(DialogueData dialogueVo)
    {
        // Stopping the previous clip first keeps two voice lines from overlapping.
        if (!string.IsNullOrEmpty(str_audioId))
        {
            AudioManager.Stop(str_audioId);
        }
        str_audioId = string.Empty;

        if (dialogueIndex > list_dialogue.Count - 1)
        {
            dialogueIndex = 0;
            canClick = false;
            label_content.text = string.Empty;

            list_dialogue.Clear();

            if (!isBattleGuid)
            {
                // For dialogue 20002 the closing steps run in the callback, 4 seconds later, after
                // the eye animation.
                if (dialogueId.Equals(20002))
                {
                    StartCoroutine(PlayEyeEffect(() => {
                        // Takes the first main mission in the accepted state and sends its talk id
                        // before closing.
                        List<listMission> query = GlobalData.MissionDataMng.GCMissionVo.GetMissionByTypeState(Civil.Data.Mission.GcMissionVo.MissionType_MAIN, Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT);
                        TaskData currentMission = GameDataUtils.GetChineseConfig<TaskData>(query[0].missionId);
                        MissionModel.Instance.CG_MISSION_TALK(currentMission.talkId, query[0].missionId);
                        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
                        base.Close();
                    })); 
                }
                else
                {
                    List<listMission> query = GlobalData.MissionDataMng.GCMissionVo.GetMissionByTypeState(Civil.Data.Mission.GcMissionVo.MissionType_MAIN, Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT);
                    TaskData currentMission = GameDataUtils.GetChineseConfig<TaskData>(query[0].missionId);
                    MissionModel.Instance.CG_MISSION_TALK(currentMission.talkId, query[0].missionId);
                    AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
                    base.Close();
                }
            }
            else
            {
                // In battle guide mode no talk request is sent; a broadcast is raised instead.
                Messenger.Broadcast(MissionEvent.SHOW_SANSHOU_DIALOGUE_LAST.ToString());
                base.Close();
            }
        }
        else
        {
            string content = list_dialogue[dialogueIndex].content;
            // "####" in the text is a placeholder for the player's name, inserted in green.
            if (content.Contains("####"))
            {
               content= content.Replace("####", Util.Instance.GetStringColor(GlobalData.PlayerVo.playerName,ColorType.Green));
            }
            label_content.text = content;
            ta_content.ResetToBeginning();
            ta_content.PlayForward();

            // An audio value of 0 means the line has no voice clip.
            if (list_dialogue.Count > 0 && dialogueVo.audio != 0)
            {
                AudioManager.Play(dialogueVo.audio.ToString());
                str_audioId = dialogueVo.audio.ToString();
            }
            dialogueIndex++;
        }
    }
	
	/// <summary>
	/// Ignored while canClick is false, that is for canClickTime seconds after each line is shown.
	/// </summary>
	private void OnClickSpriteBg(GameObject go)
	{
        if (!canClick)
        {
            return;
        }
		AudioManager.Play(AudioEnum.Audio_Tips_Window);

        canClick = false;
        label_content.text =string.Empty;

        // With lines left, shows the next one and re-arms the delay. Otherwise UpdateDialogue
        // takes its end branch, which does not read the entry passed in.
        if (dialogueIndex < list_dialogue.Count)
        {
            UpdateDialogue(list_dialogue[dialogueIndex]);

            Invoke("CheckClick", canClickTime);
        }
        else
        {
            UpdateDialogue(list_dialogue[list_dialogue.Count-1]);
        }
	}

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the string calls in SetData and
    /// OnClickSpriteBg.
    /// </summary>
    private void CheckClick()
    {
        if (!canClick)
        {
            canClick = true;
        }
    }

    /// <summary>
    /// Shows both eye sprites and plays their animations, then broadcasts the fade-in event. It
    /// fades texture_bg1 from 0.7 to 0 after a 1.9 s delay, waits a fixed 4 seconds and runs
    /// callback.
    /// </summary>
    private IEnumerator PlayEyeEffect(Callback callback)
    {
        NGUITools.SetActive(sprite_eyeTop.gameObject, true);

        Animation animTop = sprite_eyeTop.GetComponent<Animation>();
        animTop.Play("EyeTop");

        NGUITools.SetActive(sprite_eyeButtom.gameObject, true);
        Animation animButtom = sprite_eyeButtom.GetComponent<Animation>();
        animButtom.Play("EyeButtom");

        Messenger.Broadcast(MissionEvent.MOVECLIP_FADE_IN.ToString());
      
        TweenAlpha tmpTa = texture_bg1.GetComponent<TweenAlpha>();
        // The tween is configured only when first added; later runs reuse its existing settings.
        if (tmpTa == null)
        {
            tmpTa = texture_bg1.gameObject.AddComponent<TweenAlpha>();
            // Disabled so it does not start until PlayForward below.
            tmpTa.enabled = false;
            tmpTa.delay = 1.9f;
            tmpTa.from = 0.7f;
            tmpTa.to = 0f;
        }
        tmpTa.ResetToBeginning();
        tmpTa.PlayForward();
        yield return new WaitForSeconds(4);
        if (callback != null)
        {
            callback();
        }
     
    }

    /// <summary>
    /// Sends the talk request for the first accepted main mission, plays the close sound and closes
    /// the panel, the same steps as UpdateDialogue's non-battle branch.
    /// </summary>
    private void TalkAndClose()
    {
        List<listMission> query = GlobalData.MissionDataMng.GCMissionVo.GetMissionByTypeState(Civil.Data.Mission.GcMissionVo.MissionType_MAIN, Civil.Data.Mission.GcMissionVo.MissionState_ACCEPT);
        TaskData currentMission = GameDataUtils.GetChineseConfig<TaskData>(query[0].missionId);
        MissionModel.Instance.CG_MISSION_TALK(currentMission.talkId, query[0].missionId);
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        base.Close();
    }
}
