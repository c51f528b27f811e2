/*
 * Runs the dialog for strengthening the six equipment slots of one strategos by feeding items from
 * the bag. ShowPanel fills the slot boxes and the strategos list, then selects slot 0. Selecting a
 * slot runs UpdateStrengthenInfo, which clears the shared StrengthenItems dictionary in
 * GlobalData.Strategosvo and recomputes the preview, the info text and the bag. The preview exp
 * lives in currentValue. It starts from the exp already stored for the slot's equipment type and
 * grows through the local update event or auto-select. The strengthen button sends the selected
 * items to StrategosDataModel, and the UPDATE_STRENGTHEN_VIEW event redraws the slots afterwards.
 * Dispose undoes the listeners and the asset reference taken in Initialize.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Function;
using Assets.Scripts.utils;
using Config;
using Civil.Data;
using System.Linq;
using Civil.Data.Strategos;
using UnityEngine;

public class StrategosStrengthenPanel : DomamolDialogBase
{
    /// <summary>
    /// Six boxes, indexed by the equip's Index value, so equip indexes must fall in 0 to 5.
    /// </summary>
    private List<EquipItemBox> equip_items;
    private UILabel label_value;
    private UILabel label_name;
    private TweenPosition tweenPos;
    private UILabel label_talk;
    private GameObject sprite_cost;
    private UILabel label_cost;
    private UILabel label_info;
    private GameObject button_auto_strengthen;
    private GameObject button_auto_cancel;
    private UIButton button_strengthen;
    private UISprite button_strengthen_bg;
    private GameObject button_close; //关闭按钮

    //Strengthen
    private UIProgressBar progress_bar;

    private UIProgressBar temp_progress_bar;
    private UILabel label_progress_bar;
    private GameObject texture;
    private GameObject strategos_item;
    /// <summary>
    /// Prefab for the strategos list items; Initialize takes a reference with AddRef and Dispose
    /// releases it.
    /// </summary>
    private Asset strategosItemAsset;
    private CustomList strategos_item_List;
    //背包
    private Transform strengthen_item;

    private CustomGrid strengthen_item_Grid;
    /// <summary>
    /// True when the last change came from selecting a slot or a view refresh; updateProgressValue
    /// then skips the floating exp delta.
    /// </summary>
    private bool isClickBox;
    private StrategosItemVO currentStrategos;
    /// <summary>
    /// Preview exp: stored exp for the selected type plus the exp of the selected items.
    /// </summary>
    private int currentValue;
    /// <summary>
    /// Set by ShowPanel so that selecting slot 0 refreshes even when that box is already selected.
    /// </summary>
    private bool needUpdate;
    private EquipItemBox currentBox;
    /// <summary>
    /// The exp value last drawn, used to size the floating delta and to spot a drop in stored exp.
    /// </summary>
    private int oldValue;
    private Item_equipData baseData;
    private Transform trans_Effect_zbqh03; //强化特效
    private AttributeVo tempAttributeVo = new AttributeVo();
    /// <summary>
    /// Bag cells passed to the grid, padded with nulls up to a multiple of six.
    /// </summary>
    private List<object> ItemDataList = new List<object>();

    public StrategosItemVO CurrentStrategos
    {
        get { return currentStrategos; }
    }

    protected override void Initialize()
    {
        base.Initialize();
        equip_items = new List<EquipItemBox>();
        // Box objects are named Equip_Item0 to Equip_Item5; OnClickEquipBox reads the slot index
        // back from that name.
        for (int i = 0; i < 6; i++)
        {
            Transform p = (this.Find("Equip_Item" + i) as GameObject).transform;
            equip_items.Add(new EquipItemBox(p));
            UIEventListener.Get(p.gameObject).onClick += this.OnClickEquipBox;
        }
        label_value = this.Find("Label_Value") as UILabel;
        label_name = this.Find("Label_Name") as UILabel;
        tweenPos = label_value.GetComponent<TweenPosition>();
        label_talk = this.Find("Label_Talk") as UILabel;
        sprite_cost = this.Find("Sprite_Cost") as GameObject;
        label_cost = this.Find("Label_Cost") as UILabel;
        label_info = this.Find("Label_Tip1") as UILabel;
        button_auto_strengthen = this.Find("Button_Auto_Strengthen") as GameObject;
        button_auto_cancel = this.Find("Button_Auto_Cancel") as GameObject;
        button_strengthen = this.Find("Button_Strengthen") as UIButton;
        button_strengthen_bg = this.Find("Button_Strengthen_Background") as UISprite;
        button_close = this.Find("Button_Back") as GameObject;
        //Strengthen
        progress_bar = this.Find("ProgressBar") as UIProgressBar;
        temp_progress_bar = this.Find("Temp_ProgressBar") as UIProgressBar;
        label_progress_bar = this.Find("ProgressBar_Label") as UILabel;
        texture = this.Find("Texture") as GameObject;
        strategosItemAsset = SingletonMono<AssetLoader>.Instance.SyncLoad("UI/Strategos/StrategosItem");
        strategosItemAsset.AddRef();
        strategos_item = strategosItemAsset.mainObject as GameObject;
        strategos_item_List = this.Find("StrategosList") as CustomList;
        //背包
        strengthen_item = (this.Find("Sprite_Items_Item") as GameObject).transform;
        strengthen_item_Grid = this.Find("ItemsGrid") as CustomGrid;

        initStaticLabel();
        label_value.text = string.Empty;
        progress_bar.value = 0;
        temp_progress_bar.value = 0;

        UIEventListener.Get(texture).onClick += UpdateTalkLabel;
        UIEventListener.Get(button_auto_cancel).onClick += OnClickAutoCanel;
        UIEventListener.Get(button_auto_strengthen).onClick += OnClickAutoStrengthen;
        UIEventListener.Get(button_strengthen.gameObject).onClick += OnClickStrengthen;
        UIEventListener.Get(button_close).onClick += OnCloseView;
        // The local event carries an exp change that is added to the preview; the view event
        // carries the slot position after a strengthen.
        Messenger.AddListener<int>(StrategosModuleEvent.LOCAL_UPDATE_STRENGTHEN_DATA.ToString(), UpdateStrengthenExp);

        Messenger.AddListener<byte>(StrategosModuleEvent.UPDATE_STRENGTHEN_VIEW.ToString(), UpdateStrengthenView);
    }

    private void UpdateStrengthenView(byte pos)
    {
        // A refresh is not a local change, so no floating delta is shown for it.
        isClickBox = true;
        var equips = CurrentStrategos.StrategosEquips;
        for (int i = 0; i < equips.Count; i++)
        {
            var temp = equip_items[equips[i].Index];

            // The effect plays on the slot given by pos when the last shown exp is greater than
            // the exp now stored for that position.
            if (equips[i].Index == pos && oldValue > GlobalData.Strategosvo.EquipExpList[pos])
            {
                ShowEffect(temp.sprite_selected.transform.gameObject);
            }
            temp.UpdateItemData(equips[i]);
        }
        UpdateStrengthenInfo();
    }

    private void OnCloseView(GameObject go)
    {
        Messenger.Broadcast(StrategosModuleEvent.COLSE_BUILD_VIEW.ToString(), BuildView.MainView);
        Close();
    }

    private void UpdateStrengthenExp(int arg1)
    {
        isClickBox = false;
        // The change may be negative, so deselecting items lowers the preview.
        currentValue += arg1;
        updateProgressValue();
    }

    private void OnClickAutoStrengthen(GameObject go)
    {
        if (currentBox.Equipvo == null)
        {
            return;
        }
        // Auto-select takes every bag item of type 10 plus those whose EquipType matches the
        // selected slot, with their full counts. Example: stored exp 40 and a matching stack of 3
        // items at 30 exp each gives a preview of 40 + 90 = 130.
        List<ItemVo> items = GlobalData.ItemDataMng.GetItems(10, 7);
        if (items == null || items.Count == 0)
        {
            return;
        }
        GlobalData.Strategosvo.StrengthenItems.Clear();
        currentValue = 0;
        if (GlobalData.Strategosvo.EquipExpList.ContainsKey(currentBox.EquipData.type))
        {
            currentValue = GlobalData.Strategosvo.EquipExpList[currentBox.EquipData.type];
        }
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].type == 10 || items[i].EquipType == currentBox.EquipData.type)
            {
                GlobalData.Strategosvo.StrengthenItems.Add(items[i].itemModelId, items[i].numb);
                currentValue += items[i].EquipExp * items[i].numb;
            }
        }
        isClickBox = false;
        updateProgressValue();
        // The grid is redrawn so the cells show the new selection held in StrengthenItems.
        strengthen_item_Grid.UpdateData();
    }

    private void OnClickStrengthen(GameObject go)
    {
        // The request is sent if items are selected, or with no items when the stored exp already
        // reaches the upgrade cost of the current level.
        if (currentBox.Equipvo == null || (GlobalData.Strategosvo.StrengthenItems.Count == 0 && currentValue < currentBox.EquipData.upgrade_exp))
        {
            return;
        }
        var listItems = new List<listItemModelId>();
        var flag = false;
        foreach (var item in GlobalData.Strategosvo.StrengthenItems)
        {
            // Selected ids that are no longer in the bag are left out of the request.
            var itemvo = GlobalData.ItemDataMng.getItemByModelId(item.Key);
            if (itemvo == null)
            {
                continue;
            }
            // Any selected item with quality above 3 and an equipment type of its own makes the
            // request wait for a confirmation dialog.
            if (itemvo.quality > 3 && itemvo.EquipType > -1)
            {
                flag = true;
            }
            listItemModelId temp = new listItemModelId();
            temp.itemModelId = item.Key;
            temp.num = item.Value;
            listItems.Add(temp);
        }
        if (flag)
        {
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("strategos_zbqhts"), () =>
            {
                StrategosDataModel.Instance.CG_EQUIP_ADVANCED(CurrentStrategos.StrategosId,
                    (GlobalData.Strategosvo.CurrentStrengthenType), currentBox.Equipvo.Id, listItems);
            });
        }
        else
        {
            StrategosDataModel.Instance.CG_EQUIP_ADVANCED(CurrentStrategos.StrategosId, (GlobalData.Strategosvo.CurrentStrengthenType), currentBox.Equipvo.Id, listItems);
        }
    }

    private void OnClickAutoCanel(GameObject go)
    {
        if (currentBox.Equipvo == null)
        {
            return;
        }
        // Cancelling drops all selected items and sets the preview back to the stored exp, so the
        // delta shows the drop.
        isClickBox = false;
        GlobalData.Strategosvo.StrengthenItems.Clear();
        currentValue = 0;
        if (GlobalData.Strategosvo.EquipExpList.ContainsKey(currentBox.EquipData.type))
        {
            currentValue = GlobalData.Strategosvo.EquipExpList[currentBox.EquipData.type];
        }
        updateProgressValue();
        strengthen_item_Grid.UpdateData();
    }

    private void initStaticLabel()
    {
        UILabel label;

        label = this.Find("Label_Title") as UILabel;
        label.text = LS.Str("strategos_zbqh");
        label = this.Find("Button_Auto_Strengthen_Label") as UILabel;
        label.text = LS.Str("button_yjqh");
        label = this.Find("Button_Auto_Cancel_Label") as UILabel;
        label.text = LS.Str("button_yjcx");
        label = this.Find("Button_Strengthen_Label") as UILabel;
        label.text = LS.Str("button_qh");
    }

    private void OnClickEquipBox(GameObject go)
    {
        //已经选择的装备不再刷新
        if (needUpdate==false && currentBox != null && currentBox.transform.gameObject==go)
        {
            return;
        }
        isClickBox = true;
        needUpdate = false;
        // The character at index 10 is the digit after the Equip_Item prefix: Equip_Item3 gives
        // slot 3.
        int index = int.Parse(go.name[10].ToString());
        if (currentBox != null)
        {
            // Only one box shows its selected frame at a time.
            currentBox.Unselected();
        }
        currentBox = equip_items[index];
        currentBox.Selected();
        UpdateStrengthenInfo();
    }

    public void ShowPanel(int id)
    {
        gameObject.SetActive(true);
        currentStrategos = GlobalData.Strategosvo.GetStrategosById(id);
        var equips = CurrentStrategos.StrategosEquips;
        for (int i = 0; i < equips.Count; i++)
        {
           equip_items[equips[i].Index].UpdateItemData(equips[i]);
        }
        // Static field that tells the list items which strategos is being strengthened.
        StrengthenStrategosItem.SelectedStrengthenIndex = id;
        // If the list already holds as many entries as the owned strategos count it is only
        // refreshed; otherwise a new template item is created and the list is rebuilt from it.
        if (GlobalData.Strategosvo.GetHasStrategosVOs().Count == strategos_item_List.GetDataLength())
        {
            strategos_item_List.UpdateData(GlobalData.Strategosvo.GetHasStrategosVOs());
        }
        else
        {
            GameObject go = NGUITools.AddChild(gameObject, strategos_item);
            go.SetActive(true);
            StrengthenStrategosItem temp = go.AddComponent<StrengthenStrategosItem>();
            temp.ParControl = this;
            strategos_item_List.SetData(GlobalData.Strategosvo.GetHasStrategosVOs(), go);
        }
        UpdateTalkLabel();
        needUpdate = true;
        // needUpdate is set just before, so slot 0 is reloaded even if it was the selected box.
        OnClickEquipBox(equip_items[0].transform.gameObject);
    }

    private void UpdateTalkLabel(GameObject go = null)
    {
        int random = UnityEngine.Random.Range(1, 3);
        label_talk.text = LS.Str("strategos_strengthen_talk_" + random);
    }

    private void updateProgressValue()
    {
        // The floating delta appears only for local changes that altered the value, and it clears
        // its text when the tween ends. Example: 40 to 130 shows +90, 130 to 40 shows -90.
        if (isClickBox == false && oldValue != currentValue)
        {
            tweenPos.ResetToBeginning();
            int v = currentValue - oldValue;
            label_value.text = ((v > 0 ? "[47d44a]+" + v : "[f2100a]" + v)) + "[-]";
            tweenPos.SetOnFinished(() =>
            {
                label_value.text = string.Empty;
            });
            tweenPos.PlayForward();
        }
        // An empty slot resets the bars and hides the cost; oldValue is left unchanged in that
        // case.
        if (currentBox.Equipvo == null)
        {
            progress_bar.value = 0;
            temp_progress_bar.value = 0;
            label_progress_bar.text = string.Empty;
            sprite_cost.SetActive(false);
            return;
        }
        else
        {
            sprite_cost.SetActive(true);
        }
        // The cost always counts the current level (upgrade_exp × 20), then walks the
        // next_level_id chain while the leftover exp pays for another level. Example: costs 100
        // then 120 then 200 with preview 250 leave 150 after the first level, 30 after the second,
        // and a cost of 2000 + 2400 = 4400.
        int exp = currentValue, tempLevel = currentBox.EquipData.level;
        Item_equipData item = currentBox.EquipData;
        int costValue = currentBox.EquipData.upgrade_exp * 20;
        exp -= item.upgrade_exp;
        item = (Item_equipData)DATA.GetItemInFileById("item_equip", item.next_level_id);
        while (currentBox.EquipData.next_level_id > 0 && exp >= item.upgrade_exp)
        {
            exp -= item.upgrade_exp;
            costValue += item.upgrade_exp * 20;
            if (item.next_level_id == 0)
            {
                break;
            }
            item = (Item_equipData)DATA.GetItemInFileById("item_equip", item.next_level_id);
        }
        label_cost.text = costValue.ToString();
        if (GlobalData.Strategosvo.EquipExpList.ContainsKey(currentBox.EquipData.type))
        {
            // The base bar shows the exp already stored; the temp bar shows the preview including
            // selected items, both over the current level's upgrade cost.
            progress_bar.value = (float)GlobalData.Strategosvo.EquipExpList[currentBox.EquipData.type] / (float)currentBox.EquipData.upgrade_exp;
        }
        else
        {
            progress_bar.value = 0;
        }
        temp_progress_bar.value = (float)currentValue / (float)currentBox.EquipData.upgrade_exp;
        // The label shows the raw preview, so with stored 40, items worth 90 and cost 100 it reads
        // 130/100.
        label_progress_bar.text = currentValue + "/" + currentBox.EquipData.upgrade_exp;
        oldValue = currentValue;
    }

    private void UpdateEquipInfo()
    {
        if (currentBox.Equipvo == null || currentBox.Equipvo.itemModelId == 0)
        {
            label_name.text = string.Empty;
            label_info.text = string.Empty;
            return;
        }
        else
        {
            label_name.text = LS.StrWithCharp(currentBox.EquipItem.name);
        }
        // An equip whose base_model_id is its own id is the base model, and no bonus is added to
        // its lines.
        var hasBaseData = currentBox.EquipData.base_model_id == currentBox.EquipData.id;
        baseData = hasBaseData
            ? currentBox.EquipData
            : (Item_equipData) DATA.GetItemInFileById("item_equip", currentBox.EquipData.base_model_id);

        // The strengthen cap shown is the player level's max_strengthen_level, not a value from
        // the equip.
        Player_levelData playerlevel = (Player_levelData)DATA.GetItemInFileById("player_level", GlobalData.PlayerVo.Level);
        string str = LS.Str("strategos_qhdj") + "：" + currentBox.EquipData.level + "/" + playerlevel.max_strengthen_level;
        // Base values come from the base model's attributes; current values come from the
        // attributes the box loaded for the equipped item.
        tempAttributeVo.SetData(baseData.attributes);
        var tempValue = (int)tempAttributeVo.GetAttributeValueVo(AttrEnums.LEGATK).GetTotalValue();
        var tempChangeValue = (int)currentBox.GetAttrValue(AttrEnums.LEGATK).GetTotalValue();
        // Each attribute line appears only when the equipped value is positive, and shows the base
        // value plus the difference, such as 50 and +20 for a current 70.
        if (tempChangeValue > 0)
        {
            str += "\n" + LS.Str("strategos_gj") + "：" + tempValue + (hasBaseData ? string.Empty : "[47d44a]+" + (tempChangeValue - tempValue) + "[-]");
        }
        tempValue = (int)tempAttributeVo.GetAttributeValueVo(AttrEnums.LEGDEF).GetTotalValue();
        tempChangeValue = (int)currentBox.GetAttrValue(AttrEnums.LEGDEF).GetTotalValue();
        if (tempChangeValue > 0)
        {
            str += "\n" + LS.Str("strategos_fy") + "：" + tempValue + (hasBaseData ? string.Empty : "[47d44a]+" + (tempChangeValue - tempValue) + "[-]");
        }

        tempValue = (int)tempAttributeVo.GetAttributeValueVo(AttrEnums.HOMEHP).GetTotalValue();
        tempChangeValue = (int)currentBox.GetAttrValue(AttrEnums.HOMEHP).GetTotalValue();
        if (tempChangeValue > 0)
        {
            str += "\n" + LS.Str("homeHp") + "：" + tempValue + (hasBaseData ? string.Empty : "[47d44a]+" + (tempChangeValue - tempValue) + "[-]");
        }
        // Growth values are stored as strings and parsed here; the bonus is rounded to two
        // decimals, so base 1.5 and current 2.25 show 1.5+0.75.
        if (float.Parse(currentBox.EquipData.attack_growth) > 0)
        {
            var changeValue = float.Parse(currentBox.EquipData.attack_growth);
            str += "\n" + LS.Str("strategos_gjcz") + "：" + baseData.attack_growth + (hasBaseData ? string.Empty : "[47d44a]+" + Math.Round(changeValue - float.Parse(baseData.attack_growth), 2) + "[-]");
        }
        if (float.Parse(currentBox.EquipData.defense_growth) > 0)
        {
            var changeValue = float.Parse(currentBox.EquipData.defense_growth);
            str += "\n" + LS.Str("strategos_fycz") + "：" + baseData.defense_growth + (hasBaseData ? string.Empty : "[47d44a]+" + Math.Round(changeValue - float.Parse(baseData.defense_growth), 2) + "[-]");
        }
        label_info.text = str;
    }

    private void InitBag()
    {
        var datas = GlobalData.ItemDataMng.GetItems(10, 7);
        if (datas == null || datas.Count == 0)
        {
            return;
        }
        var length = datas.Count;
        // Capacity is at least 12 cells and otherwise fills whole rows of six: 5 items give 12, 13
        // give 18, and an exact 18 stays 18.
        var capacity = (datas.Count <= 12)
            ? 12
            : (datas.Count/6 + 1) * 6;
        if (datas.Count > 12 && datas.Count%6 == 0)
        {
            capacity = datas.Count;
        }
        // Each OrderBy re-sorts the whole list and keeps earlier order for ties, so the last key
        // wins: type 10 items first, then items of the current strengthen type, then higher
        // quality, then higher model id.
        datas = datas.OrderByDescending(i => i.itemModelId).OrderByDescending(i => i.quality)
            .OrderBy(i => i.EquipType != GlobalData.Strategosvo.CurrentStrengthenType)
            .OrderBy(i => i.type != 10).ToList();
        ItemDataList.Clear();
        for (int i = 0; i < capacity; i++)
        {
            ItemDataList.Add(null);
        }
        for (int i = 0; i < length; i++)
        {
            var item = datas[i];
            if (item == null)
            {
                continue;
            }
            // Each item's pos is set to its place in the sorted list and used as its cell index.
            item.pos = i;
            ItemDataList[item.pos] = item;
        }
        // The grid is rebuilt only while the panel is active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            var go = NGUITools.AddChild(strengthen_item_Grid.gameObject, strengthen_item.gameObject);
            go.SetActive(true);
            go.AddComponent<StrengthenItemControl>();
            strengthen_item_Grid.SetData(ItemDataList, go);
        }
    }

    private void UpdateStrengthenInfo()
    {
        GlobalData.Strategosvo.StrengthenItems.Clear();
        // The type is set before InitBag, which uses it to sort matching items forward.
        GlobalData.Strategosvo.CurrentStrengthenType = currentBox.EquipData.type;
        var flag = (currentBox.Equipvo != null);
        GameCommonValue.hasEquipData = flag;
        // The strengthen button only works while the slot holds an equip; the flag is also shared
        // through GameCommonValue.
        button_strengthen.enabled = flag;
        button_strengthen_bg.color = (flag ? Color.white : Color.black);
        currentValue = 0;
        if (GlobalData.Strategosvo.EquipExpList.ContainsKey(currentBox.EquipData.type))
        {
            currentValue = GlobalData.Strategosvo.EquipExpList[currentBox.EquipData.type];
        }
        updateProgressValue();
        UpdateEquipInfo();
        InitBag();
    }

    /// <summary>
    /// The effect is created once and later moved to the new parent and centred on it; its
    /// controller has a 1-second timer.
    /// </summary>
    public void ShowEffect(GameObject parGameObject)
    {
        if (trans_Effect_zbqh03 == null)
        {
            trans_Effect_zbqh03 = ResourceLoader.Instantiate("Effects/YT_pre/Effect_zbqh03", parGameObject).transform;
            var controller = trans_Effect_zbqh03.gameObject.AddComponent<EffectController>();
            controller.timer = 1f;
        }
        else
        {
            trans_Effect_zbqh03.parent = parGameObject.transform;
            trans_Effect_zbqh03.localPosition = Vector3.zero;
        }
        NGUITools.SetActive(trans_Effect_zbqh03.gameObject, true);
    }

    protected override void Dispose()
    {
        if (strategosItemAsset != null)
        {
            strategosItemAsset.ReleaseRef();
            strategosItemAsset = null;
        }
        Messenger.RemoveListener<byte>(StrategosModuleEvent.UPDATE_STRENGTHEN_VIEW.ToString(), UpdateStrengthenView);
        Messenger.RemoveListener<int>(StrategosModuleEvent.LOCAL_UPDATE_STRENGTHEN_DATA.ToString(),
            UpdateStrengthenExp);
    }

    /// <summary>
    /// Wraps one slot's widgets together with the equip data shown in it.
    /// </summary>
    private class EquipItemBox
    {
        public Transform transform;
        private UISprite sprite_quality;
        private UISprite sprite_icon;
        public UILabel label_level;

        public StrategosEquipVo Equipvo;
        public Item_equipData EquipData;
        public ItemVo EquipItem;
        public GameObject sprite_selected;

        public EquipItemBox(Transform tran)
        {
            transform = tran;
            sprite_quality = transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
            sprite_selected = transform.FindChild("Sprite_Selected").gameObject;
            sprite_icon = transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
            label_level = transform.FindChild("Label_Level").GetComponent<UILabel>();
        }

        public void UpdateItemData(StrategosEquipVo equipvo)
        {
            Equipvo = null;
            // Model id 0 marks an empty slot: quality-1 frame, no icon or level, a blank config
            // and a null Equipvo.
            if (equipvo.itemModelId == 0)
            {
                sprite_quality.spriteName = GameColorUtils.GetIconSpriteNameByQuality(1);
                label_level.text = string.Empty;
                sprite_icon.spriteName = string.Empty;
                EquipData = new Item_equipData();
            }
            else
            {
                Equipvo = equipvo;
                EquipItem = GlobalData.ItemDataMng.GetItemData(equipvo.itemModelId);
                SpriteProxy.SetSpriteProxy(sprite_icon, EquipItem.atlasType);
                sprite_icon.spriteName = EquipItem.icon.ToString();
                sprite_quality.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)EquipItem.quality);
                // The equip config row is looked up by the item's model id, and the attribute data
                // is filled from it for GetAttrValue.
                EquipData = (Item_equipData)DATA.GetItemInFileById("item_equip", equipvo.itemModelId);
                // Level 0 shows no level text; higher levels show +level with a colour tag.
                label_level.text = EquipData.level == 0 ? string.Empty : ("[f5f04a]+" + EquipData.level + "[-]");
                AttrivVo.SetData(EquipData.attributes);
            }
        }

        internal void Selected()
        {
            sprite_selected.SetActive(true);
        }

        internal void Unselected()
        {
            sprite_selected.SetActive(false);
        }

        private AttributeVo AttrivVo = new AttributeVo();

        public AttributeValueVo GetAttrValue(string type)
        {
            return AttrivVo.GetAttributeValueVo(type);
        }
    }
}
