/// <summary>
/// 电池不足指引界面
/// </summary>
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Dialog that lists the four power-shortage guidance rows. It is built like the level dialog, but
/// with Up = 1 and GetPowerLight. The title and tip labels are found but not given text here.
/// </summary>
public class NoPowerTipPanel : DomamolDialogBase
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
        lblTip = Find("lblTip") as UILabel;
        btnClose = Find("btnClose") as UIButton;
        customList = Find("customList") as CustomItemList;
        UIEventListener.Get(btnClose.gameObject).onClick = OnClickClose;
    }

    public void SetData()
    {
        List<NoPowerVO> LightList = new List<NoPowerVO>();
        List<NoPowerVO> UnLightList = new List<NoPowerVO>();
        List<object> list = new List<object>();
        // Four rows, types 1–4, matching the four icons that NoPowerTipItem uses for power rows.
        for (int i = 0; i < 4; i++)
        {
            NoPowerVO vo = new NoPowerVO();
            vo.type = i + 1;
            vo.Up = 1;
            vo.isLight = vo.GetPowerLight(vo.type);
            if (vo.isLight)
            {
                LightList.Add(vo);
            }
            else
            {
                UnLightList.Add(vo);
            }
        }
        // Lit rows come first, then unlit rows, each group in ascending type.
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
        // Called once for each item created from the prefab path, with that row's NoPowerVO.
        customList.SetItemData(list, noPowerTipItem, SetCoustomListData);
    }

    private void SetCoustomListData(GameObject obj, object data)
    {
        NoPowerTipItem script = ScriptManager.Instance.WrapperScriptBehaviour<NoPowerTipItem>(obj, string.Empty);
        // Initialize runs before SetData, because SetData writes to the widgets that Initialize
        // finds.
        script.Initialize();
        script.SetData(data as NoPowerVO);
    }

    public class ComparType : IComparer<NoPowerVO>
    {
        public int Compare(NoPowerVO x, NoPowerVO y)
        {
            return x.type.CompareTo(y.type);
        }
    }
    private void OnClickClose(GameObject go)
    {
        Close();
    }

    /// <summary>
    /// Plays the tip sound, shows a localized tooltip and closes this dialog.
    /// </summary>
    private void UseItemCallBack()
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BagModule_6"));
        Close();
    }
}
