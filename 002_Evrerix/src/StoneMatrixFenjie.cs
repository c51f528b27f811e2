using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stone matrix's break-up window: stones picked in the bag are put in it ("Put", which takes them out of the
/// bag's list), and its
/// "BtnSprite_Fenjie" button asks the server to break them up; the answer empties it (or shows its error) and the
/// bag shows its stones again.
/// </summary>
public class StoneMatrixFenjie : WindowBase
{
    public const int MaxStones = 5;
    private readonly List<int> modelIds = new List<int>();

    public static void ShowPanel(StoneMatrixPanel matrixPanel)
    {
        WindowStack.Instance.OpenWindow(WindowResId.StoneMatrixFenjiePanel, matrixPanel);
    }

    public static void ClosePanel()
    {
        StoneMatrixFenjie panel = Current();
        if (panel != null)
            panel.Close();
    }

    public static void Put(int modelId)
    {
        StoneMatrixFenjie panel = Current();
        if (panel != null && panel.modelIds.Count < MaxStones)
        {
            panel.modelIds.Add(modelId);
            StoneMatrixPanel.RefreshLeftBag(); // the stone leaves the bag
        }
    }

    public static int[] GetModelIds()
    {
        StoneMatrixFenjie panel = Current();
        return panel == null ? null : panel.modelIds.ToArray();
    }

    private static StoneMatrixFenjie Current()
    {
        return WindowStack.Instance.GetWindow(WindowResId.StoneMatrixFenjiePanel) as StoneMatrixFenjie;
    }

    protected override void Initialize()
    {
        base.Initialize();
        GameObject button = Find("BtnSprite_Fenjie") as GameObject;
        if (button != null)
            UIEventListener.Get(button).onClick = go => Resolve();
        Messenger.AddListenerProtocol(C2064_GC_LAW_RESOLVE.CmdKey.ToString(), OnResolved);
    }

    public void Resolve()
    {
        if (modelIds.Count == 0)
            return;
        List<listStone> stones = new List<listStone>();
        foreach (int id in modelIds)
            stones.Add(new listStone { modelId = id });
        NetService.Send(new C2064_CG_LAW_RESOLVE_1009 { stoneList = stones.ToArray() });
    }

    private void OnResolved(object data)
    {
        C2064_GC_LAW_RESOLVE msg = (C2064_GC_LAW_RESOLVE)data;
        if (ErrorInfo.Refused(msg.status))
            return;
        modelIds.Clear();
        StoneMatrixPanel.RefreshLeftBag();
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListenerProtocol(C2064_GC_LAW_RESOLVE.CmdKey.ToString(), OnResolved);
    }
}
