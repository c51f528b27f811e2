/*
 * Shows a mission dialog in one of two modes. ShowInputName displays the speaker and a name input
 * prefilled with a random name. ShowAwards displays the speaker and a row of reward items built
 * from the mission's reward output. Both store the TaskData in currentMission, insert the player's
 * green name in place of "####", and show the player's main strategos model, a model from role_id,
 * or an icon sprite. The confirm button branches on whether the name input is visible: it checks
 * and sends the name, or sends a talk request and flies out the rewards, with the last one closing
 * the panel. Closing also clears UIPriorityManager's busy flag.
 */
using Civil.CommonItem;
using Civil.Data.Scene;
using Civil.Data.Strategos;
using System;
using UnityEngine;

public class NameDialogurePanel : JallavanDialogBase
{
    private UISprite sprite_mask;
    private UITexture trans_strategos;
    private UISprite sprite_icon;
    private UILabel label_dialogue;
    private UIButton button_certain;
    private GameObject trans_awardParent;
    private UIGrid grid_awardParent;
    private GameObject trans_name;
    private UIButton button_randomname;
    private UIInput input_name;
    private GameObject trans_strategosNameParent;
    private UILabel label_strategosName;

    /// <summary>
    /// The 3D model currently shown; the Show methods remove it before adding a new one, so at most
    /// one is held.
    /// </summary>
    private ReplaceWindowModel model = null;

    /// <summary>
    /// Local position the reward icons fly to in AwardAnimation.
    /// </summary>
    private Vector3 vec3_tweenTarget = new Vector3(615f, -185f, 0f);

    /// <summary>
    /// Mission set by ShowInputName or ShowAwards; OnCertainHandler needs one of them to have run
    /// first.
    /// </summary>
    private TaskData currentMission;

    /// <summary>
    /// Reward item wrappers reused across ShowAwards calls; UpdateAward grows or shrinks the list
    /// to match the reward count.
    /// </summary>
    private System.Collections.Generic.List<NewDialogAwardItem> list_award = new System.Collections.Generic.List<NewDialogAwardItem>();

    protected override void Initialize()
	{
        base.Initialize();

		trans_strategos = Find("trans_strategos") as UITexture;
		sprite_icon = Find("sprite_icon") as UISprite;
		label_dialogue = Find("label_dialogue") as UILabel;
		button_certain = Find("button_certain") as UIButton;
        (Find ("label_sure") as UILabel).text = LS.Str ("gang_certain");
        trans_awardParent = Find("trans_awardParent") as GameObject;
		grid_awardParent = Find("grid_awardParent") as UIGrid;
        trans_name = Find("trans_name") as GameObject;
        button_randomname = Find("button_randomname") as UIButton;
        input_name = Find("input_name") as UIInput;
        input_name.defaultText = LS.StrWithCharp("player_quming");
        trans_strategosNameParent = Find("trans_strategosNameParent") as GameObject;
        label_strategosName = Find("label_strategosName") as UILabel;

        // Handlers are added once here, so the buttons keep them for the panel's lifetime.
        EventDelegate.Add(button_certain.onClick, OnCertainHandler);
        EventDelegate.Add(button_randomname.onClick, OnRandomHandler);
        
        award = Find("AwardItem") as GameObject;
	}

    /// <summary>
    /// Releases the model through WindowModelManager when the panel is disposed.
    /// </summary>
    protected override void Dispose()
    {
        WindowModelManager.GetInstance().RemoveModel(model);
    }

    /// <summary>
    /// Builds a name from one random family name and one random entry of NameStrings. The int
    /// overload of Random.Range excludes its max, so each index is 0 to length - 1.
    /// </summary>
    private void OnRandomHandler()
    {
        string str = string.Empty;

        int length = LoginNameConstant.FamilyNames.Length;
        str += LoginNameConstant.FamilyNames[UnityEngine.Random.Range(0, length)];
        length = LoginNameConstant.NameStrings.Length;
        str += LoginNameConstant.NameStrings[UnityEngine.Random.Range(0, length)];

        input_name.value = str;
    }
    /// <summary>
    /// Template for reward items, found in Initialize and cloned by UpdateAward.
    /// </summary>
    GameObject award;
    private void OnCertainHandler()
    {
        // The name input being visible marks name mode; otherwise the panel is in award mode.
        if (trans_name.activeInHierarchy)
        {
            string str = input_name.value;
            // Length is counted in chars, so a 19-char name is rejected and an 18-char one passes.
            int length = str.Length;
            Debug.Log("[" + str + "]" + "      " + "[" + input_name.value + "]");
            Debug.Log(" name length is " + length);
            int maxLength = 18;
            if (length > maxLength)
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_NewDialogAwardControl_0"));
            }
            else if (GameTool.HasSensitiveWord(str))
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_NewDialogAwardControl_1"));
            }
            else
            {
                // Sends the mission id and chosen name, then removes the model, closes the panel
                // and clears the busy flag.
                MissionModel.Instance.CG_MISSION_PLAYER_NAME(currentMission.id, input_name.value);
              
                WindowModelManager.GetInstance().RemoveModel(model);
                base.Close();
                SingletonMono<UIPriorityManager>.Instance.busy = false;
            }
        }
        else
        {
            // In award mode the panel is closed later by CloseAfterAwards, when the last reward's
            // fly-out ends.
            MissionModel.Instance.CG_MISSION_TALK(currentMission.talkId, currentMission.id);

            AwardAnimation();
        }
	}

    /// <summary>
    /// Counts chars and adds one for each char whose UTF-8 form is 3 bytes. "ab" plus two such
    /// chars gives 4 + 2 = 6.
    /// </summary>
    private int StringLength(string str)
    {
        int result = str.Length;

        foreach (char c in str.ToCharArray())
        {
            int nLen = System.Text.Encoding.UTF8.GetByteCount(c.ToString());

            if (nLen == 3) result++;
        }

        return result;
    }

    /// <summary>
    /// Hides the speaker, button, name label and name input, leaving only the reward row visible
    /// for the fly-out.
    /// </summary>
    void AwardAnimation()
    {
        NGUITools.SetActive(trans_strategos.gameObject, false);
        NGUITools.SetActive(button_certain.gameObject, false);
        NGUITools.SetActive(trans_strategosNameParent, false);
        NGUITools.SetActive(trans_name, false);
        // Each icon starts 0.2s after the previous one; only the last gets the close callback, so
        // with 3 rewards the panel closes at 0.4 + 0.3 = 0.7s. With no rewards it closes at once.
        if (list_award.Count == 0)
            CloseAfterAwards();
        for (int i = 0, max = list_award.Count; i < max; i++)
        {
            if (i == max - 1)
            {
                list_award[i].PlayAnimation(vec3_tweenTarget, 0.3f, i * 0.2f, CloseAfterAwards);
            }
            else
            {
                list_award[i].PlayAnimation(vec3_tweenTarget, 0.3f, i * 0.2f);
            }
        }
    }

    /// <summary>
    /// Sets up name mode: reward row hidden, name input and speaker shown, and a random name filled
    /// in at the end.
    /// </summary>
    public void ShowInputName(TaskData missionVo)
    {
        currentMission = missionVo;

        string new_info = missionVo.info;
        if (new_info.Contains("####"))
            new_info = new_info.Replace("####", Util.Instance.GetStringColor(GlobalData.PlayerVo.playerName, ColorType.Green));

        NGUITools.SetActive(base.gameObject, true);
        NGUITools.SetActive(trans_strategos.gameObject, true);
        NGUITools.SetActive(button_certain.gameObject, true);
        NGUITools.SetActive(trans_awardParent, false);
        NGUITools.SetActive(trans_strategosNameParent, true);
        NGUITools.SetActive(trans_name, true);

        label_dialogue.text = new_info;
		
        int strategosId = 0;
        string strategosName = string.Empty;
        // Missions with id below 110010 show the player's main strategos model and name; later
        // missions use the role given in the mission data.
        if (currentMission.id < 110010)
        {
            NGUITools.SetActive(sprite_icon.gameObject, false);
            NGUITools.SetActive(trans_strategos.gameObject, true);
            strategosId = GlobalData.Strategosvo.MainStrategos;

            StrategosItemVO vo = GlobalData.Strategosvo.GetStrategosById(strategosId);
            // Unity's bool conversion is false for a null or destroyed model, so removal is
            // skipped when there is nothing to remove.
            if (model)
            {
                WindowModelManager.GetInstance().RemoveModel(model);
            }
            // Creates the model on trans_strategos with the size and extra argument that
            // ShowAwards also uses, then scales it up to 330.
            model = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(trans_strategos, 512, 512, 2);
            model.SetReplaceModelPath(ResPath.GeneralModelPath + vo.BaseData.Model);
            model.transform.localScale = new Vector3(330, 330, 330);
            strategosName=vo.BaseData.Name;
        }
        else
        {
            // A role_id of 0 shows the icon sprite instead of a 3D model; role_name is used as the
            // label either way.
            if (currentMission.role_id.Equals(0))
            {
                NGUITools.SetActive(sprite_icon.gameObject, true);
                NGUITools.SetActive(trans_strategos.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(sprite_icon.gameObject, false);
                NGUITools.SetActive(trans_strategos.gameObject, true);
                if (model)
                {
                    WindowModelManager.GetInstance().RemoveModel(model);
                }
                model = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(trans_strategos, 512, 512, 2);
                model.SetReplaceModelPath(ResPath.GeneralModelPath + currentMission.role_id);
                model.transform.localScale = new Vector3(330, 330, 330);

            }  
            strategosName = currentMission.role_name;
	    }
        label_strategosName.text = strategosName;

        OnRandomHandler();
    }

    /// <summary>
    /// Sets up award mode. It matches ShowInputName except that the reward row is shown, the name
    /// input is hidden and the rewards are filled from rewardOutPutId.
    /// </summary>
    public void ShowAwards(TaskData missionVo)
    {
        currentMission = missionVo;

        string new_info = missionVo.info;
        if (new_info.Contains("####"))
            new_info = new_info.Replace("####", Util.Instance.GetStringColor(GlobalData.PlayerVo.playerName, ColorType.Green));

        label_dialogue.text = new_info;

        NGUITools.SetActive(base.gameObject, true);
        NGUITools.SetActive(trans_strategos.gameObject, true);
        NGUITools.SetActive(button_certain.gameObject, true);
        NGUITools.SetActive(trans_awardParent, true);
        NGUITools.SetActive(trans_strategosNameParent, true);
        NGUITools.SetActive(trans_name, false);

        int strategosId = 0;
        string strategosName = string.Empty;
        if (currentMission.id < 110010)
        {
            NGUITools.SetActive(sprite_icon.gameObject, false);
            NGUITools.SetActive(trans_strategos.gameObject, true);
            strategosId = GlobalData.Strategosvo.MainStrategos;

            StrategosItemVO vo = GlobalData.Strategosvo.GetStrategosById(strategosId);
            if (model)
            {
                WindowModelManager.GetInstance().RemoveModel(model);
            }
            model = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(trans_strategos, 512, 512, 2);
            model.SetReplaceModelPath(ResPath.GeneralModelPath + vo.BaseData.Model);
            model.transform.localScale = new Vector3(330, 330, 330);
            strategosName = vo.BaseData.Name;
        }
        else
        {
            if (currentMission.role_id.Equals(0))
            {
                NGUITools.SetActive(sprite_icon.gameObject, true);
                NGUITools.SetActive(trans_strategos.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(sprite_icon.gameObject, false);
                NGUITools.SetActive(trans_strategos.gameObject, true);
                if (model)
                {
                    WindowModelManager.GetInstance().RemoveModel(model);
                }
                model = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(trans_strategos, 512, 512, 2);
                model.SetReplaceModelPath(ResPath.GeneralModelPath + currentMission.role_id);
                model.transform.localScale = new Vector3(330, 330, 330);

            } 
            strategosName = currentMission.role_name;
        }
        label_strategosName.text = strategosName;

        UpdateAward(missionVo.rewardOutPutId);
    }

    /// <summary>
    /// Matches list_award to the output's item count, then fills each item. With 2 items and 5
    /// outputs, 3 clones are added; with 5 items and 2 outputs, items 2 to 4 are destroyed and
    /// removed.
    /// </summary>
    private void UpdateAward(int outputId)
    {
        OutputDataVO outputDataVo = GlobalData.OutputDataMng.GetNewOutPut(outputId.ToString());
        int newCount = outputDataVo.NewOwnLists.Count;
        int count = list_award.Count;
        if (count < newCount)
        {
            for (int i = count; i < newCount; i++)
            {
                // AddChild clones the award template under trans_awardParent; the clone is
                // activated because the template may be inactive.
                GameObject go = NGUITools.AddChild(trans_awardParent, award);
                NGUITools.SetActive(go, true);
                list_award.Add(new NewDialogAwardItem(go.transform));
            }
        }
        else if (count > newCount)
        {
            for (int i = newCount; i < count; i++)
            {
                NGUITools.Destroy(list_award[i].transform.gameObject);
            }
            list_award.RemoveRange(newCount, count - newCount);
        }

        for (int i = 0; i < newCount; i++)
        {
            list_award[i].UpdateInfo(outputDataVo.NewOwnLists[i]);
        }
        
        // Lays the items out again after their count changes.
        grid_awardParent.Reposition();
    }

    /// <summary>
    /// Passed as the finish callback of the last reward so the panel closes once the fly-out ends.
    /// </summary>
    void CloseAfterAwards()
    {
        base.Close();
        SingletonMono<UIPriorityManager>.Instance.busy = false;
    }
}
