/*
 * Shows a catalogue of every stone in the stone table that is marked visible, split into three
 * tabbed grids by rune type, with a toggle between ascending and descending level. SetData shows
 * only the grid for the current type, then RealSetData builds and sorts that type's entries and
 * passes them to the matching grid. Each grid gets its item template the first time it receives a
 * non-empty list and is only updated after that.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Civil.CommonItem;

public class StoneMatrixTujian : JallavanDialogBase
{
    #region variable
    protected UILabel Label_Title;
    protected UISprite BtnSprite_jinghua;
    protected UILabel LocalLabel_jinghua;
    protected UISprite BtnSprite_yinji;
    protected UILabel LocalLabel_fuwen;
    protected UISprite BtnSprite_fuwen;
    protected UILabel LocalLabel_yinji;
    protected UISprite BtnSprite_paixu;
    protected GameObject GObj_CustomGrid_Jinghua;
    protected GameObject GObj_CustomGrid_Fuwen;
    protected GameObject GObj_CustomGrid_Yinji;
    private GameObject btnBack;
    private GameObject prefab;
    /// <summary>
    /// Current tab, matched against runeType; the default of 0 means the first tab opens first.
    /// </summary>
    private int type;
    /// <summary>
    /// Sort direction by level; the sort button flips it.
    /// </summary>
    private bool increase = true;
    private List<GameObject> objList = new List<GameObject>();
    /// <summary>
    /// Set the first time each grid gets data, so the template child is created only once per grid.
    /// </summary>
    private bool jinghua_init;
    private bool fuwen_init;
    private bool yinji_init;

    #endregion

    #region unity
    protected override void Initialize()
    {
        base.Initialize();
        this.Label_Title = ((Transform)base.transform.Find("CommonWindow/Label_Title")).GetComponent<UILabel>();
        this.BtnSprite_jinghua = ((Transform)base.transform.Find("zhengwen/yeqian/BtnSprite_jinghua")).GetComponent<UISprite>();
        this.LocalLabel_jinghua = ((Transform)base.transform.Find("zhengwen/yeqian/BtnSprite_jinghua/LocalLabel_jinghua")).GetComponent<UILabel>();
        this.BtnSprite_yinji = ((Transform)base.transform.Find("zhengwen/yeqian/BtnSprite_yinji")).GetComponent<UISprite>();
        this.LocalLabel_fuwen = ((Transform)base.transform.Find("zhengwen/yeqian/BtnSprite_fuwen/LocalLabel_fuwen")).GetComponent<UILabel>();
        this.BtnSprite_fuwen = ((Transform)base.transform.Find("zhengwen/yeqian/BtnSprite_fuwen")).GetComponent<UISprite>();
        this.LocalLabel_yinji = ((Transform)base.transform.Find("zhengwen/yeqian/BtnSprite_yinji/LocalLabel_yinji")).GetComponent<UILabel>();
        this.BtnSprite_paixu = ((Transform)base.transform.Find("zhengwen/BtnSprite_paixu")).GetComponent<UISprite>();
        this.GObj_CustomGrid_Jinghua = ((Transform)base.transform.Find("zhengwen/Panel_Jinghua/GObj_CustomGrid")).gameObject;
        this.GObj_CustomGrid_Fuwen = ((Transform)base.transform.Find("zhengwen/Panel_Fuwen/GObj_CustomGrid")).gameObject;
        this.GObj_CustomGrid_Yinji = ((Transform)base.transform.Find("zhengwen/Panel_Yinji/GObj_CustomGrid")).gameObject;
        this.btnBack = ((Transform)base.transform.Find("CommonWindow/Button_Back")).gameObject;
        this.prefab = ((Transform)base.transform.Find("zhengwen/pref/itemPref")).gameObject;

        LocalLabel_jinghua.text = LS.Str("stonematrix_jinghua");
        LocalLabel_fuwen.text = LS.Str("stonematrix_fuwen");
        LocalLabel_yinji.text = LS.Str("stonematrix_yinji");

        Label_Title.text = LS.Str("stonematrix_tujian");

        UIEventListener.Get(BtnSprite_jinghua.gameObject).onClick = OnBtnSprite_jinghuaClick;
        UIEventListener.Get(BtnSprite_yinji.gameObject).onClick = OnBtnSprite_yinjiClick;
        UIEventListener.Get(BtnSprite_fuwen.gameObject).onClick = OnBtnSprite_fuwenClick;
        UIEventListener.Get(BtnSprite_paixu.gameObject).onClick = OnBtnSprite_paixuClick;

        UIEventListener.Get(btnBack).onClick = OnBackClick;
    }


    #endregion

    #region function

	protected override void Show()
	{
        base.Show();
		SetData ();
	}

    private void OnBtnSprite_jinghuaClick(GameObject obj)
    {
        type = 0;
 		// The "-b" sprite marks the selected tab and "-a" the others; the other two tab handlers
 		// set them the same way.
 		BtnSprite_jinghua.spriteName = "bth-yeqian-b";
        BtnSprite_fuwen.spriteName = "bth-yeqian-a";
        BtnSprite_yinji.spriteName = "bth-yeqian-a";
		SetData ();
    }
    private void OnBackClick(GameObject obj)
    {
        this.Close();
    }

    private void OnBtnSprite_yinjiClick(GameObject obj)
    {
        type = 2;
		BtnSprite_jinghua.spriteName = "bth-yeqian-a";
		BtnSprite_fuwen.spriteName = "bth-yeqian-a";
		BtnSprite_yinji.spriteName = "bth-yeqian-b";
		SetData ();
    }

    private void OnBtnSprite_fuwenClick(GameObject obj)
    {
        type = 1;
		BtnSprite_jinghua.spriteName = "bth-yeqian-a";
		BtnSprite_fuwen.spriteName = "bth-yeqian-b";
		BtnSprite_yinji.spriteName = "bth-yeqian-a";
		SetData ();
    }

    private void OnBtnSprite_paixuClick(GameObject obj)
    {
		increase = !increase;
		SetData ();
    }

	/// <summary>
	/// Hides all three grids, then shows only the one for the current type. An empty result in the
	/// per-type methods hides it again.
	/// </summary>
	public void SetData()
	{
		GObj_CustomGrid_Fuwen.SetActive (false);
		GObj_CustomGrid_Jinghua.SetActive (false);
		GObj_CustomGrid_Yinji.SetActive (false);
		if (type == 0) {
			GObj_CustomGrid_Jinghua.SetActive (true);
		} else if (type == 1) {
			GObj_CustomGrid_Fuwen.SetActive (true);
		} else if (type == 2) {
			GObj_CustomGrid_Yinji.SetActive (true);
		}

		RealSetData ();
	}

	public void RealSetData()
	{
		// Does nothing while this window's object is inactive.
		if (!gameObject.activeSelf) {
			return;
		}
		// Every catalogue entry gets the same quality frame, whatever the stone.
		int quality = 1;

		List<StoneMatrixItemVo> objs = new List<StoneMatrixItemVo> ();
		Law_stone_attrData tempdata = new Law_stone_attrData ();
		foreach (KeyValuePair<int, Law_stone_attrData> item in GlobalData.StoneDataMng.attrDic) {
			tempdata = item.Value;
			if(tempdata.runeType!= type){
				continue;
			}
			StoneMatrixItemVo vo = new StoneMatrixItemVo();
			vo.modelid = tempdata.id;
			Law_stone_attrData data = GlobalData.StoneDataMng.GetData(tempdata.id);
			// Entries whose isShow is 0 in the stone table are left out of the catalogue.
			if(data.isShow == 0){
				continue;
			}
			vo.quality = quality;
			vo.name = data.name;
			vo.level = tempdata.level;
			objs.Add(vo);
		}
		// OrderBy is stable, so level is the main key and ties stay in ascending modelid order.
		// With increase true, (id 5, lv 1) and (id 4, lv 2) come out as 5, 4; with it false they
		// come out as 4, 5.
		if (increase) {
			objs = objs.OrderBy (x => x.modelid).OrderBy (x => x.level).ToList ();
		} else {
			objs = objs.OrderBy (x => x.modelid).OrderByDescending (x => x.level).ToList ();
		}
		List<object> cusList = new List<object> ();
		for (int i=0; i<objs.Count; i++) {
			cusList.Add(objs[i]);
		}
		SetListData (cusList, type);
	}
	public void SetListData(List<object> cusList,int type){
		if (type == 0) {
			JingHuaSetData(cusList);
		} else if (type == 1) {
			FuwenSetData(cusList);
		} else if (type == 2) {
			YinjiSetData(cusList);
		}
	}
	/// <summary>
	/// On the first non-empty list, adds one prefab child with a StoneMatrixTujianItem and passes
	/// it to CustomGrid.SetData as the row template; later lists go to UpdateData. An empty list
	/// hides the grid. FuwenSetData and YinjiSetData repeat this with their own grid and flag.
	/// </summary>
	private void JingHuaSetData(List<object> cusList)
	{
		if (cusList.Count > 0) {
			if(!jinghua_init){
				jinghua_init = true;
				GameObject go = NGUITools.AddChild(GObj_CustomGrid_Jinghua, prefab);
				go.SetActive(true);
				StoneMatrixTujianItem citem = go.AddComponent<StoneMatrixTujianItem>();
				GObj_CustomGrid_Jinghua.GetComponent<CustomGrid> ().SetData (cusList, go);
			}else{				
				GObj_CustomGrid_Jinghua.GetComponent<CustomGrid> ().UpdateData (cusList);
			}
		} else {
			GObj_CustomGrid_Jinghua.SetActive(false);
		}
	}
	private void FuwenSetData(List<object> cusList)
	{
		if (cusList.Count > 0) {
			if(!fuwen_init){
				fuwen_init = true;
				GameObject go = NGUITools.AddChild(GObj_CustomGrid_Fuwen, prefab);
				go.SetActive(true);
				StoneMatrixTujianItem citem = go.AddComponent<StoneMatrixTujianItem>();
				GObj_CustomGrid_Fuwen.GetComponent<CustomGrid> ().SetData (cusList, go);
			}else{
				GObj_CustomGrid_Fuwen.GetComponent<CustomGrid> ().UpdateData (cusList);
			}
		} else {
			GObj_CustomGrid_Fuwen.SetActive(false);
		}
	}
	private void YinjiSetData(List<object> cusList)
	{
		if (cusList.Count > 0) {
			if(!yinji_init){
				yinji_init = true;
				GameObject go = NGUITools.AddChild(GObj_CustomGrid_Yinji, prefab);
				go.SetActive(true);
				StoneMatrixTujianItem citem = go.AddComponent<StoneMatrixTujianItem>();
				GObj_CustomGrid_Yinji.GetComponent<CustomGrid> ().SetData (cusList, go);
			}else{
				GObj_CustomGrid_Yinji.GetComponent<CustomGrid> ().UpdateData (cusList);
			}
		} else {
			GObj_CustomGrid_Yinji.SetActive(false);
		}
	}

    #endregion
}
