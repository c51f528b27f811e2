/*
 * Runs the stone matrix window: a left-hand list of bag stones, three tabs that filter that list
 * by rune type, and three mutually exclusive sub-panels (the matrix view, composing and splitting)
 * that own the right-hand side. Two fields drive everything: zhenfatype picks which rune type the
 * list shows, and paneltype picks which sub-panel is active and what a click on a list item does.
 * Each tab click or sub-panel switch rebuilds the list from the item manager. Clicks on list items
 * arrive as a Messenger event and are routed by paneltype, and the static helpers let other code
 * reach the open window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class StoneMatrixPanel : JallavanDialogBase
{

    protected UILabel LocalLabel_Title;
    protected UISprite BtnSprite_Back;
    protected UISprite BtnSprite_jinghua;
    protected UISprite Sprite_bg;
    protected UISprite BtnSprite_fuwen;
    protected UISprite BtnSprite_yinji;
    protected UILabel LocalLabel_jinghua;
    protected UILabel LocalLabel_fuwen;
    protected UILabel LocalLabel_yinji;
    protected GameObject GObj_item;
	protected UILabel LocalLabel_shuomingwen;

	private GameObject zhenfaTex;

	private CustomItemList customList;

	/// <summary>
	/// Selected tab; it is compared against each stone's runeType, so 0, 1 and 2 match the three
	/// tabs and pick the tip text in SetTip.
	/// </summary>
	private int zhenfatype;
	private int paneltype;//0zhenfa 1hecheng 2fenjie

    /// <summary>
    /// Messenger event name that list items broadcast when clicked; its payload must be a
    /// StoneMatrixClickEvent (see ClickLeftEvent).
    /// </summary>
    public const string ClickLeftItemEvent = "StoneMatrixModule_ClickLeftItem";

    #region unity
    protected override void Initialize()
    {
        LocalLabel_Title = Find("LocalLabel_Title") as UILabel;
        BtnSprite_Back = Find("BtnSprite_Back") as UISprite;
        BtnSprite_jinghua = Find("BtnSprite_jinghua") as UISprite;
        Sprite_bg = Find("Sprite_bg") as UISprite;
        BtnSprite_fuwen = Find("BtnSprite_fuwen") as UISprite;
        BtnSprite_yinji = Find("BtnSprite_yinji") as UISprite;
        LocalLabel_jinghua = Find("LocalLabel_jinghua") as UILabel;
        LocalLabel_fuwen = Find("LocalLabel_fuwen") as UILabel;
        LocalLabel_yinji = Find("LocalLabel_yinji") as UILabel;
		customList = Find("customList") as CustomItemList;
        GObj_item = Find("GObj_item") as GameObject;
        zhenfaTex = Find("zhenfaTex") as GameObject;
        // The item template stays hidden and gets its item behaviour here, so customList can copy
        // it for each row.
        GObj_item.SetActive(false);
        GObj_item.AddComponent<StoneMatrixBagItem>();
        LocalLabel_shuomingwen = Find("LocalLabel_shuomingwen") as UILabel;


        LocalLabel_Title.text = LS.Str("stonematrix_Title");
        LocalLabel_jinghua.text = LS.Str("stonematrix_jinghua");
        LocalLabel_fuwen.text = LS.Str("stonematrix_fuwen");
        LocalLabel_yinji.text = LS.Str("stonematrix_yinji");
        LocalLabel_shuomingwen.text = LS.Str("stonematrix_shuomingwen");

        UIEventListener.Get(BtnSprite_Back.gameObject).onClick = OnBtnSprite_BackClick;
        UIEventListener.Get(BtnSprite_jinghua.gameObject).onClick = OnBtnSprite_jinghuaClick;
        UIEventListener.Get(BtnSprite_fuwen.gameObject).onClick = OnBtnSprite_fuwenClick;
        UIEventListener.Get(BtnSprite_yinji.gameObject).onClick = OnBtnSprite_yinjiClick;

        // Both selectors start at 0, so the window opens on the first tab with the matrix
        // sub-panel.
        zhenfatype = 0;
		paneltype = 0;
		SetTip ();

        Messenger.AddListener("StoneMatrixEvent_GetSystemInfo", GetSystemInfo);

        Messenger.AddListener<object>(ClickLeftItemEvent, ClickLeftEvent);

    }
    /// <summary>
    /// Removes exactly the two listeners added in Initialize; they must use the same event names
    /// and delegates, or the handlers would stay registered after the window is gone.
    /// </summary>
    protected override void Dispose()
    {
        Messenger.RemoveListener("StoneMatrixEvent_GetSystemInfo", GetSystemInfo);

        Messenger.RemoveListener<object>(ClickLeftItemEvent, ClickLeftEvent);

    }

    #endregion

    #region function
    protected override void Show()
    {
        StartCoroutine(ShowStoneMatrixPanel());
    }
    /// <summary>
    /// Waits one frame before switching to the matrix sub-panel, so ShowZhenfa runs on the frame
    /// after Show returns, not inside it.
    /// </summary>
    IEnumerator ShowStoneMatrixPanel()
	{
		yield return null;
		ShowZhenfa ();
    }

	/// <summary>
	/// Finds the open StoneMatrixPanel through WindowStack and does nothing when it is not open;
	/// RefreshLeftBag below does the same.
	/// </summary>
	public static void ShowMainMatrix()
	{
		StoneMatrixPanel win = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixPanel) as StoneMatrixPanel;
		if(win == null){
			return;
		}
		win.ShowZhenfa ();
	}
	public static void RefreshLeftBag()
	{
		StoneMatrixPanel win = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixPanel) as StoneMatrixPanel;
		if(win == null){
			return;
		}
		win.RefreshLeftItem ();
	}
	private void SetTip()
	{
		if (zhenfatype == 0) {
			LocalLabel_shuomingwen.text = LS.Str("stonematrix_shuomingwen");
		} else if (zhenfatype == 1) {
			LocalLabel_shuomingwen.text = LS.Str("stonematrix_shuomingwen_fuwen");
		} else if (zhenfatype == 2) {
			LocalLabel_shuomingwen.text = LS.Str("stonematrix_shuomingwen_yinji");
		}
	}
	/// <summary>
	/// Routes a list click to the active sub-panel. Only the compose case rebuilds the list at
	/// once, so a stone placed in a compose slot drops out of the counts shown (see
	/// RefreshLeftItem).
	/// </summary>
	public void ClickLeftItem(int type,int modelid,int curNum)
	{
		if (paneltype == 0) {		
			StoneMatrixZhenfa.ZhuangBei(type,modelid);
		} else if (paneltype == 1) {
			StoneMatrixHecheng.ClickLeftItem(modelid,curNum);
			RefreshLeftItem ();
		} else if (paneltype == 2) {
			StoneMatrixFenjie.Put(modelid);
		}
	}
    private void OnBtnSprite_BackClick(GameObject obj)
    {
        WindowStack.Instance.CloseWindow(WindowResId.StoneMatrixPanel);
    }

    private void OnBtnSprite_jinghuaClick(GameObject obj)
    {
		zhenfatype = 0;
        // Moves the shared highlight sprite under the clicked tab, then resets its local position,
        // scale and size so it sits centred on that tab. The other two tab handlers repeat these
        // steps.
        Sprite_bg.transform.parent = obj.transform;
        Sprite_bg.transform.localPosition = Vector3.zero;
        Sprite_bg.transform.localScale = Vector3.one; 
        Sprite_bg.width = 118;
        Sprite_bg.height = 100;
		RefreshLeftItem ();
		SetTip ();
    }

    private void OnBtnSprite_fuwenClick(GameObject obj)
    {
		zhenfatype = 1;
        Sprite_bg.transform.parent = obj.transform;
        Sprite_bg.transform.localPosition = Vector3.zero;
        Sprite_bg.transform.localScale = Vector3.one; 
        Sprite_bg.width = 118;
        Sprite_bg.height = 100;
		RefreshLeftItem ();
		SetTip ();
    }

    private void OnBtnSprite_yinjiClick(GameObject obj)
    {
		zhenfatype = 2;
        Sprite_bg.transform.parent = obj.transform;
        Sprite_bg.transform.localPosition = Vector3.zero;
        Sprite_bg.transform.localScale = Vector3.one; 
        Sprite_bg.width = 118;
        Sprite_bg.height = 100;
 		RefreshLeftItem ();
		SetTip ();
    }
	/// <summary>
	/// Linear search by model id that returns the index, or -1 when no entry matches.
	/// </summary>
	private int ItemContains(List<StoneMatrixItemVo> stonelist,int modelid)
	{
		for (int i=0; i<stonelist.Count; i++) {
			if(stonelist[i].modelid == modelid){
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Builds one entry per stone model from the bag's type-13 items and skips model 500001. Stacks
	/// of the same model are summed: stacks of 5 and 3 of one model give a single entry with number
	/// 8. Level and runeType come from the stone table.
	/// </summary>
	private List<StoneMatrixItemVo> GetBagStone()
	{
		List<int> types = new List<int> ();
		types.Add (13);

		List<ItemVo> stonedata = GlobalData.ItemDataMng.GetItems (types);
		List<StoneMatrixItemVo> stonelist = new List<StoneMatrixItemVo>();
		Law_stone_attrData stoneattr = new Law_stone_attrData ();

		int index = -1;
		for (int i=0; i<stonedata.Count; i++) {
			if(stonedata[i].itemModelId == 500001){
				continue;
			}
			stoneattr = GlobalData.StoneDataMng.GetData(stonedata[i].itemModelId);
			index = ItemContains(stonelist,stonedata[i].itemModelId);
			if(index!= -1){
				stonelist[index].number += stonedata[i].numb;
			}else{
				StoneMatrixItemVo mvo = new StoneMatrixItemVo();
				mvo.modelid =  stonedata[i].itemModelId;
				mvo.name = stonedata[i].name;
				mvo.number = stonedata[i].numb;
				mvo.quality = stonedata[i].quality;
				mvo.level = stoneattr.level;
				mvo.runeType = stoneattr.runeType;
				stonelist.Add(mvo);
			}
		}
		return stonelist;
	}
	
	/// <summary>
	/// Rebuilds the list for the current tab. In compose or split mode, each model id already
	/// placed in that sub-panel takes one off the bag count before filtering, and an entry that
	/// falls below 1 is removed.
	/// </summary>
	private void RefreshLeftItem()
	{
		List<StoneMatrixItemVo> stonelist = GetBagStone ();
		if (paneltype == 1) {
			int[] modelids = StoneMatrixHecheng.GetModelIds ();
			if (modelids != null) {
				for (int i = 0; i < modelids.Length; i++) {
					MinusItem_NotUpdateList (stonelist, modelids [i], 1);
				}
			}
		} else if (paneltype == 2) {
			int[] modelids = StoneMatrixFenjie.GetModelIds ();
			if (modelids != null) {
				for (int i = 0; i < modelids.Length; i++) {
					MinusItem_NotUpdateList (stonelist, modelids [i], 1);
				}
			}
		}

		// Filtering by the tab happens after the subtraction, so the counts shown already leave
		// out stones in use.
		List<object> objs = FilterType (stonelist);
		customList.SetItemData (objs, GObj_item);
	}
	private List<object> FilterType(List<StoneMatrixItemVo> stonelist)
	{
		Law_stone_attrData stoneattr = new Law_stone_attrData ();
		List<object> objs = new List<object> ();
		List<StoneMatrixItemVo> vos = new List<StoneMatrixItemVo> ();
		for (int i=0; i<stonelist.Count; i++) {
			if(stonelist[i].runeType == zhenfatype){
				vos.Add(stonelist[i]);
			}
		}
		// LINQ OrderBy is stable, so this sorts by level descending with ties kept in ascending
		// modelid order. Entries (id 3, lv 2), (id 1, lv 1) and (id 2, lv 2) come out as 2, 3, 1.
		vos = vos.OrderBy (x => x.modelid).OrderByDescending (x => x.level).ToList ();
		for (int i=0; i<vos.Count; i++) {
			objs.Add(vos[i]);
		}
		return objs;
	}
	/// <summary>
	/// Lowers the count of the first matching model by number and stops only if that entry is
	/// removed. This relies on GetBagStone giving each model id a single entry.
	/// </summary>
	public void MinusItem_NotUpdateList(List<StoneMatrixItemVo> stoneList,int itemmodelid,int number)
	{
		for (int i=0; i<stoneList.Count; i++) {
			if(stoneList[i].modelid == itemmodelid){
				stoneList[i].number -= number;
				if(stoneList[i].number<1){
					stoneList.RemoveAt(i);
					break;
				}
			}
		}
	}
	private void ClickLeftEvent(object obj)
	{
		// The payload must be a StoneMatrixClickEvent; any other object makes sv null and the
		// field reads below throw.
		StoneMatrixClickEvent sv = obj as StoneMatrixClickEvent;
		ClickLeftItem (sv.type,sv.modelid,sv.curNum);
	}
	private void GetSystemInfo(){
		StoneMatrixZhenfa.Refresh ();
	}
	/// <summary>
	/// Closes all three sub-panels and hides the matrix texture, so the Show methods below leave
	/// exactly one sub-panel open.
	/// </summary>
	private void HideAll(){
		zhenfaTex.SetActive (false);
		StoneMatrixZhenfa.ClosePanel ();
		StoneMatrixHecheng.ClosePanel ();
		StoneMatrixFenjie.ClosePanel ();
	}
	public void ShowZhenfa(){
		HideAll ();
		paneltype = 0;
		// The matrix texture is only turned back on for the matrix sub-panel.
		zhenfaTex.SetActive (true);
		StoneMatrixZhenfa.ShowPanel (this);
		RefreshLeftItem ();
	}
	public void ShowHeCheng(){
		HideAll ();
		paneltype = 1;
		StoneMatrixHecheng.ShowPanel (this);
		RefreshLeftItem ();
	}
	public void ShowFenJie(){
		HideAll ();
		paneltype = 2;
		StoneMatrixFenjie.ShowPanel (this);
		RefreshLeftItem ();
	}
	public void ShowTujian(){
		WindowStack.Instance.OpenWindow (WindowResId.StoneMatrixTujianPanel, this);
	}
	/// <summary>
	/// Builds fake server messages and broadcasts them through Messenger as if they were received.
	/// The first is a law-system message with three rune groups (types 0, 1, 2) of 3, 6 and 9 equip
	/// slots, each with itemId 0. The other two are compose results.
	/// </summary>
	void OnGUITest(){
		GUILayout.BeginVertical ();
		GUILayout.Space (150);
		if (GUILayout.Button ("test1", GUILayout.ExpandHeight (false))) {
			C2064_GC_LAW_SYSTEM ack = new C2064_GC_LAW_SYSTEM();
			ack.lawList = new listLaw[1];
			ack.lawList[0] = new listLaw();
			listLaw law = ack.lawList[0];
			law.runeList = new listRune[3];
			listRune jing = new listRune();
			listRune fu = new listRune();
			listRune yin = new listRune();
			law.runeList[0] = jing;
			law.runeList[1] = fu;
			law.runeList[2] = yin;
			jing.runeType = 0;
			fu.runeType = 1;
			yin.runeType = 2;
			jing.equipList = new listEquip[3];
			fu.equipList = new listEquip[6];
			yin.equipList = new listEquip[9];
			for (int i=0; i<jing.equipList.Length; i++) {
				listEquip jingequip = new listEquip();
				jingequip.itemId = 0;
				jing.equipList[i] = jingequip;
			}
			for (int i=0; i<fu.equipList.Length; i++) {
				listEquip fuequip = new listEquip();
				fuequip.itemId = 0;
				fu.equipList[i] = fuequip;
			}
			for (int i=0; i<yin.equipList.Length; i++) {
				listEquip yinequip = new listEquip();
				yinequip.itemId = 0;
				yin.equipList[i] = yinequip;
			}

			Messenger.BroadcastProtocolAction(20641002.ToString(), ack);
		}
		if (GUILayout.Button ("chengong", GUILayout.ExpandHeight (false))) {
			C2064_GC_LAW_COMPOSE ack = new C2064_GC_LAW_COMPOSE();
			ack.modelId = 502001;
			ack.num = 0;
			Messenger.BroadcastProtocolAction(20641008.ToString(), ack);
		} 
		if (GUILayout.Button ("shibai", GUILayout.ExpandHeight (false))) {
			C2064_GC_LAW_COMPOSE ack = new C2064_GC_LAW_COMPOSE();
			ack.modelId = 0;
			ack.num = 3;
			Messenger.BroadcastProtocolAction(20641008.ToString(), ack);
		}

	    GUILayout.EndHorizontal();
	}


    #endregion
}
