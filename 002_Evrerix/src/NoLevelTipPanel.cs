/// <summary>
/// 等级不足指引界面
/// </summary>
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Dialog that lists level-shortage guidance rows. Initialize finds the widgets, so it must run
/// before SetData, which fills customList.
/// </summary>
public class NoLevelTipPanel : DomamolDialogBase
{
    private UILabel lblTitle;
    private UILabel lblTip;
    private UIButton btnClose;
    private CustomItemList customList;
    public static string noPowerTipItem = "UI/BigMap/NoPowerTipItem";

    protected override void Initialize()
    {
        base.Initialize();
        lblTitle = Find("lblTitle") as UILabel;
        lblTitle.text = LS.Str("ex_sc_noLevelTitle");
        lblTip = Find("lblTip") as UILabel;
        lblTip.text = LS.Str("ex_sc_noLevelTip");
        btnClose = Find("btnClose") as UIButton;
        customList = Find("customList") as CustomItemList;
        UIEventListener.Get(btnClose.gameObject).onClick = OnClickClose;
    }

    /// <summary>
    /// 数据源是升级之后的数据
    /// </summary>
    public void SetData()
    {
        List<NoPowerVO> LightList = new List<NoPowerVO>();
        List<NoPowerVO> UnLightList = new List<NoPowerVO>();
        List<object> list = new List<object>();
        // Builds two rows, types 1 and 2. Each gets Up = 2, which NoPowerTipItem handles in its
        // level branch (any Up other than 1).
        for (int i = 0; i < 2; i++)
        {
            NoPowerVO vo = new NoPowerVO();
            vo.type = i + 1;
            vo.Up = 2;
            // GetLevelLight decides whether the row is shown as available (lit) or greyed out.
            vo.isLight = vo.GetLevelLight(vo.type);
            if (vo.isLight)
            {
                LightList.Add(vo);
            }
            else
            {
                UnLightList.Add(vo);
            }
        }
        // Sorting each group by type and then appending lit before unlit puts all available rows
        // first, each group in ascending type. Example: type 1 unlit and type 2 lit gives the
        // order 2, 1.
        LightList.Sort(new ComparType());
        UnLightList.Sort(new ComparType());
        for (int i = 0; i < LightList.Count; i++)
        {
            list.Add(LightList[i]);
        }
        for (int i = 0; i < UnLightList.Count; i++)
        {
            list.Add(UnLightList[i]);
        }
        customList.SetItemData(list, noPowerTipItem, (obj, data) => { InitCoustomList(obj, data); });
    }

    private void InitCoustomList(GameObject obj, object data)
    {
        // Initialize must come before SetData, because SetData writes to the widgets that
        // Initialize finds.
        NoPowerTipItem script = ScriptManager.Instance.WrapperScriptBehaviour<NoPowerTipItem>(obj, string.Empty);
        script.Initialize();
        script.SetData(data as NoPowerVO);
    }

    public class ComparType : IComparer<NoPowerVO>
    {
        public int Compare(NoPowerVO x, NoPowerVO y)
        {
            // Orders rows by ascending type only; isLight is handled by the separate lists.
            return x.type.CompareTo(y.type);
        }
    }

    private void OnClickClose(GameObject go)
    {
        Close();
    }

}
