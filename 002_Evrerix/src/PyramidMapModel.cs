
/// <summary>
/// Sends the requests of the pyramid to the server, and takes its answers into PyramidDataManager: the three
/// pyramids (with the rations an attack costs) and the three chests (with their output), by map place from 1, and an
/// opened chest's state; it tells the map (Event1, Event3). A refused attack shows its error. Init registers the
/// answers once, from GameMain.
/// </summary>
public class PyramidMapModel
{
    private static PyramidMapModel instance;

    public static PyramidMapModel Instance
    {
        get { return instance ?? (instance = new PyramidMapModel()); }
    }

    public void Init()
    {
        NetService.Add(C2059_GC_PYRAMID_SYSTEM.CmdKey, m =>
        {
            C2059_GC_PYRAMID_SYSTEM msg = (C2059_GC_PYRAMID_SYSTEM)m;
            PyramidDataManager pyramid = GlobalData.PyramidDataManager;
            for (int i = 0; i < msg.pyramidList.Length; i++)
            {
                listPyramid p = msg.pyramidList[i];
                pyramid.PyramidDic[i + 1] = new PyramidVO { modelId = p.modelId, state = p.state };
                pyramid.PyramidMapDic[p.modelId] = new PyramidMapVo { Rations = p.rations };
            }
            for (int i = 0; i < msg.chestList.Length; i++)
            {
                listPyramidChest c = msg.chestList[i];
                pyramid.BoxDic[i + 1] = new BoxItem { modelId = c.modelId, state = c.state };
                pyramid.PyramidChestDic[c.modelId] = new PyramidChestVo { Output_id = c.outputId };
            }
            Messenger.Broadcast(PyramidMapEvent.Event1.ToString());
        });
        NetService.Add(C2059_GC_PYRAMID_CHEST.CmdKey, m =>
        {
            C2059_GC_PYRAMID_CHEST msg = (C2059_GC_PYRAMID_CHEST)m;
            if (msg.status != 0)
            {
                ApplicationGlobal.alert.Alert.AlertError(msg.status);
                return;
            }
            BoxItem box;
            if (GlobalData.PyramidDataManager.BoxDic.TryGetValue(msg.boxId, out box))
                box.state = msg.state;
            Messenger.Broadcast(PyramidMapEvent.Event3.ToString());
        });
        NetService.Add(C2059_GC_PYRAMID_DUN.CmdKey, m =>
        {
            if (((C2059_GC_PYRAMID_DUN)m).status != 0)
                ApplicationGlobal.alert.Alert.AlertError(((C2059_GC_PYRAMID_DUN)m).status);
        });
    }

    public void CG_PYRAMID_CHEST(int boxId)
    {
        NetService.Send(new C2059_CG_PYRAMID_CHEST_1005 { boxId = boxId });
    }

    public void CG_PYRAMID_DUN(int modelId)
    {
        NetService.Send(new C2059_CG_PYRAMID_DUN_1003 { modelId = modelId });
    }

    public void CG_PYRAMID_SYSTEM()
    {
        NetService.Send(new C2059_CG_PYRAMID_SYSTEM_1001());
    }
}
