/*
 * Shows a friend's strategos roster without editing: the list is filled from the friend detail
 * data and its first row is selected. Each selection event then redraws the model, stars, level,
 * name, power, equips, attributes and skills for the chosen strategos. Initialize loads three row
 * prefabs and holds a reference on each, registers the selection listener and creates the model
 * view, and Dispose undoes each of these. OnEnable marks the shared strategos state as a friend
 * view, and OnHide sets IsMine back before closing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Civil.Const;
using Civil.Data.Strategos;

public class FriendStrategosPanel : JallavanDialogBase
{
    #region Private Variable
    private UIButton button_back;
    private UILabel strategosNameLabel;
    private UILabel label_lv;
    private UILabel strategosPowerLabel;
    private UISprite[] stars;

    private UITexture texture_general;

    private CustomList strategosSkillList;
    private CustomList strategosList;
    private CustomGrid strategosEquipList;

    private GameObject StrategosSkillItem;
    private GameObject StrategosCardItem;
    private GameObject StrategosItem;

    private Asset strategosItemAsset;
    private Asset strategosSkillAsset;
    private Asset strategosCardAsset;

    /// <summary>
    /// Reused buffer for the equip grid; UpdateEquips clears and refills it on every call.
    /// </summary>
    private List<System.Object> dataList = new List<System.Object>();

    private List<StrategosAttrItem> items = new List<StrategosAttrItem>();
    private int currentAudionId;
    /// <summary>
    /// Audio id of the model shown now, kept as a string; it is empty until the first model loads.
    /// </summary>
    private string currentAudio = string.Empty;
    #endregion

    #region Private Method
    protected override void OnEnable()
    {
        base.OnEnable();
        // These flags live on shared global state, so other views see them until OnHide sets
        // IsMine back to true.
        GlobalData.Strategosvo.IsMine = false;
        GlobalData.Strategosvo.IsFriend = true;
        // Without cached detail data, only the request is sent; the list is not built in this
        // call.
        if (GlobalData.FriendManager.FriendDetailData.IsInit)
        {
            InitStrategosList();
        }
        else
        {
            FriendController.Instance.CG_FRIEND_DETAIL(GlobalData.FriendManager.LookPlayerId);
        }
    }

    protected override void Initialize()
    {
        base.Initialize();
        // Each prefab is loaded synchronously and its reference count is raised, so it stays
        // loaded until Dispose releases it.
        strategosItemAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosItem");
        strategosItemAsset.AddRef();
        StrategosItem = strategosItemAsset.mainObject as GameObject;

        strategosSkillAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosSkillItem");
        strategosSkillAsset.AddRef();
        StrategosSkillItem = strategosSkillAsset.mainObject as GameObject;

        strategosCardAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosEquipItem");
        strategosCardAsset.AddRef();
        StrategosCardItem = strategosCardAsset.mainObject as GameObject;

        button_back = Find("Button_Back") as UIButton;
        strategosNameLabel = Find("Name_Label") as UILabel;
        label_lv = Find("Name_Label_Lv") as UILabel;

        stars = new UISprite[5];
        for (int i = 0; i < 5; i++)
        {
            // Child names are 1-based while the array is 0-based: stars[0] is Star_1.
            stars[i] = Find("Star_" + (i + 1)) as UISprite;
        }
        texture_general = Find("Container_General") as UITexture;
        strategosSkillList = Find("StrategosSkillList") as CustomList;
        strategosList = Find("StrategosList") as CustomList;
        strategosEquipList = Find("EquipList") as CustomGrid;

        (Find("Label_Title") as UILabel).text = LS.Str("strategos_title");
        (Find("Label1") as UILabel).text = LS.Str("strategos_sxing");
        (Find("Label2") as UILabel).text = LS.Str("strategos_jn");
        (Find("Label_PowerName") as UILabel).text = LS.StrWithCharp("battlelineup_socre");

        strategosPowerLabel = Find("LabelPower") as UILabel;
        for (int i = 0; i < 2; i++)
        {
            StrategosAttrItem t = (Find("item" + i) as GameObject).AddComponent<StrategosAttrItem>();
            items.Add(t);
        }

        generalTexture = WindowModelManager.GetInstance().AddModel<StrategosWindowModel>(texture_general, 512, 512, 2);
        // The listener is removed only in Dispose, so it still fires while the panel is hidden;
        // OnSelectedStrategos filters out that case.
        Messenger.AddListener(StrategosModuleEvent.PUSH_SELECTED_STRATEGOS.ToString(), OnSelectedStrategos);

        UIEventListener.Get(button_back.gameObject).onClick += OnHide;
    }

    void OnHide(GameObject go)
    {
        GlobalData.Strategosvo.IsMine = true;
        Close();
    }

    public void InitStrategosList()
    {
        GameObject obj = NGUITools.AddChild(strategosList.gameObject, StrategosItem);
        NGUITools.AddMissingComponent<StrategosItemControl>(obj);
        strategosList.SetData(GlobalData.FriendManager.FriendDetailData.StrategosHasListObject, obj);

        // An empty list has no first item, so nothing is selected and the detail area keeps its
        // content.
        BaseCustomItem item = strategosList.GetItem(0);
        if(item == null)
        {
            return;
        }
        StrategosItemControl control = (StrategosItemControl)item;
        control.OnSelected(null);
    }

    private StrategosWindowModel generalTexture;
    private int currentStrategosModelId;
    void initStrategosModel(int modelid, int audioid)
    {
        // The same model id means the model is already showing. Because the field starts at 0, a
        // model id of 0 is also skipped on the first call.
        if (currentStrategosModelId == modelid)
            return;

        if(!currentAudio.Equals(string.Empty))
        {
            AudioManager.Stop(currentAudio);
        }

        currentStrategosModelId = modelid;
        currentAudio = audioid.ToString();
        generalTexture.SetTextureSize(400);
        // The path is built from the id: model 1203 gives Models/General/1203.
        generalTexture.SetReplaceModelPath("Models/General/" + modelid);
        generalTexture.PlayAnimation(modelid, GeneralState.WIN_1);
        generalTexture.OnPlayModel(audioid);
    }

    StrategosItemVO currentStrategos;
    private void InitCurrentStrategos(Civil.Data.Strategos.StrategosItemVO item, bool Isupdate = false)
    {
        GlobalData.Strategosvo.CurrentStrategos = item;

        // Only updates swap the model; the fields below are refreshed on every call.
        if(Isupdate)
        {
            initStrategosModel(item.BaseData.Model, item.BaseData.AudioId);
        }

        currentStrategos = item;
        UpdateEquips();
        UpdateAttrs();
        UpdateSkill();

        for (int i = 0; i < 5; i++)
        {
            UpdateStar(i, currentStrategos.StrategosStar);
        }
        label_lv.text = "[dbcda0]" + currentStrategos.Level + LS.Str("tongyidengjixianshi_1") + "[-]";
        strategosNameLabel.text = currentStrategos.BaseData.Name;
        strategosPowerLabel.text = currentStrategos.Sword.ToString();
    }

    void UpdateStar(int i, int p)
    {
        // Star i is lit when i < p. With p = 3, stars 0 to 2 use icon-stars-d and stars 3 and 4
        // use icon-stars-a; p = 0 lights none, and p of 5 or more lights all five.
        bool on = (p - 1) >= i;
        stars[i].spriteName = on ? "icon-stars-d" : "icon-stars-a";
    }

    void UpdateSkill()
    {
        GameObject obj = NGUITools.AddChild(strategosSkillList.gameObject, StrategosSkillItem);
        NGUITools.AddMissingComponent<StrategosSkillItemControl>(obj);
        strategosSkillList.SetData(currentStrategos.GetSkillList(), obj);
    }

    void UpdateEquips()
    {
        dataList.Clear();
        List<StrategosEquipVo> strategosEquips = currentStrategos.StrategosEquips;
        for (int k = 0, kmax = strategosEquips.Count; k < kmax; k++)
        {
            StrategosEquipVo card = strategosEquips[k];
            // Empty slots are skipped, so the slots [A, null, B] reach the grid as [A, B].
            if(card == null)
            {
                continue;
            }
            dataList.Add(card);
        }

        GameObject obj = NGUITools.AddChild(strategosEquipList.gameObject, StrategosCardItem);
        NGUITools.AddMissingComponent<StrategosEquipItemControl>(obj);
        strategosEquipList.SetData(dataList, obj);
    }

    void UpdateAttrs()
    {
        // i runs from 1 to Count, so UpdateView gets the 1-based indexes 1 and 2 while items is
        // read at i - 1.
        for (int i = 1, max = items.Count; i <= max; i++)
        {
            StrategosAttrItem t = items[i-1];
            if(t == null)
            {
                continue;
            }
            t.UpdateView(currentStrategos, i);
        }
    }

    private void OnSelectedStrategos()
    {
        // The selection event is global, so it is ignored while this panel is not active in the
        // hierarchy.
        if (!gameObject.activeInHierarchy)
            return;
        
        // Passing true makes InitCurrentStrategos also reload the model and its audio.
        InitCurrentStrategos(StrategosItemControl.SelectedItem.Strategosvo, true);
    }

    protected override void Dispose()
    {
        if(strategosItemAsset!=null)
        {
            strategosItemAsset.ReleaseRef();
        }
        if(strategosSkillAsset != null)
        {
            strategosSkillAsset.ReleaseRef();
            strategosSkillAsset = null;
        }
        if(strategosCardAsset != null)
        {
            strategosCardAsset.ReleaseRef();
            strategosCardAsset = null;
        }
        // Detaching needs the same event name and handler that Initialize registered.
        Messenger.RemoveListener(StrategosModuleEvent.PUSH_SELECTED_STRATEGOS.ToString(), OnSelectedStrategos);

        WindowModelManager.GetInstance().RemoveModel(generalTexture);
    }
    #endregion
}
