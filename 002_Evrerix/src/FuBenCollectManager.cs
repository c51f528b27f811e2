using System.Collections.Generic;

/// <summary>
/// The dungeon collection: the entries' fixed data, read from Config/fuben_collect (placed at their ids, so an id
/// with no entry reads null), and their state from the server.
/// </summary>
public class FuBenCollectManager : IDispose
{
    public List<FuBenItem> FuBenDataList = new List<FuBenItem>();
    public List<FuBenLocalItem> FuBenLocalList = LoadLocalList();

    private static List<FuBenLocalItem> LoadLocalList()
    {
        List<FuBenLocalItem> list = new List<FuBenLocalItem>();
        System.Security.SecurityElement root = GameTool.LoadXmlFile(ResPath.ConfigPath + "/fuben_collect");
        foreach (System.Security.SecurityElement node in root.Children)
        {
            int id = int.Parse(node.Attribute("id"));
            while (list.Count <= id)
                list.Add(null);
            list[id] = new FuBenLocalItem
            {
                fuBenName = node.Attribute("name"),
                fuBenIconName = node.Attribute("icon"),
                fuBenInfo = node.Attribute("info"),
                fuBenType = (FuBenType)System.Enum.Parse(typeof(FuBenType), node.Attribute("type")),
                fuBenFunctionId = (int)(FuBenTypeFunctionId)System.Enum.Parse(typeof(FuBenTypeFunctionId), node.Attribute("function")),
                fuBenCdTime = int.Parse(node.Attribute("cd")),
                fuBenMaxCount = int.Parse(node.Attribute("max")),
            };
        }
        return list;
    }

    public override void Dispose(bool gc = false)
    {
        FuBenDataList.Clear();
    }
}
