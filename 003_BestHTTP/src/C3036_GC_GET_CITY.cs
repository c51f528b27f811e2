/*
 * Decodes and encodes message 3036/1002. It holds a current city id and a remaining praise count,
 * then four lists in a fixed order: cities, city groups, city dungeons and city chests. Each list
 * is an Int16 count followed by that many entries, and every entry reads or writes itself from the
 * shared packet, so the lists must be handled strictly in this order. Read always replaces all
 * four arrays with new ones sized to the counts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_GET_CITY : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1002 = 30361002.
    /// </summary>
    public const int CmdKey = 30361002;
    public C3036_GC_GET_CITY()
    {
    }

    public Int32 currentCity { get; set; }
    public Int32 leftTotalPraiseCount { get; set; }
    public listCity[] citysList { get; set; }
    public listCityGroup[] cityGroupList { get; set; }
    public listCityDungeon[] cityDungeonList { get; set; }
    /// <summary>
    /// The property and its element type share the name cityChestList. Inside the class, new
    /// cityChestList[...] still names the type, because C# resolves that case to the type.
    /// </summary>
    public cityChestList[] cityChestList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        currentCity = rnp.ReadInt();
        leftTotalPraiseCount = rnp.ReadInt();
        // Each count is read just before its entries. A count of 0 gives an empty array, and a
        // negative one makes the allocation throw.
        int citysList_length = rnp.ReadShort();
        citysList = new listCity[citysList_length];
        for (int i = 0; i < citysList_length; i++)
        {
            citysList[i] = new listCity();
            citysList[i].Read(rnp);
        }
        int cityGroupList_length = rnp.ReadShort();
        cityGroupList = new listCityGroup[cityGroupList_length];
        for (int i = 0; i < cityGroupList_length; i++)
        {
            cityGroupList[i] = new listCityGroup();
            cityGroupList[i].Read(rnp);
        }
        int cityDungeonList_length = rnp.ReadShort();
        cityDungeonList = new listCityDungeon[cityDungeonList_length];
        for (int i = 0; i < cityDungeonList_length; i++)
        {
            cityDungeonList[i] = new listCityDungeon();
            cityDungeonList[i].Read(rnp);
        }
        int cityChestList_length = rnp.ReadShort();
        cityChestList = new cityChestList[cityChestList_length];
        for (int i = 0; i < cityChestList_length; i++)
        {
            cityChestList[i] = new cityChestList();
            cityChestList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1002);
        wnp.Write(currentCity);
        wnp.Write(leftTotalPraiseCount);
        // Every list is written as a count and then its entries. A null array counts as 0, and
        // each count must be at most 32767 to survive the Int16 cast.
        int citysList_length = citysList == null ? 0 : citysList.Length;
        wnp.Write((Int16)citysList_length);
        for (int i = 0; i < citysList_length; i++)
        {
            citysList[i].Write(wnp);
        }
        int cityGroupList_length = cityGroupList == null ? 0 : cityGroupList.Length;
        wnp.Write((Int16)cityGroupList_length);
        for (int i = 0; i < cityGroupList_length; i++)
        {
            cityGroupList[i].Write(wnp);
        }
        int cityDungeonList_length = cityDungeonList == null ? 0 : cityDungeonList.Length;
        wnp.Write((Int16)cityDungeonList_length);
        for (int i = 0; i < cityDungeonList_length; i++)
        {
            cityDungeonList[i].Write(wnp);
        }
        int cityChestList_length = cityChestList == null ? 0 : cityChestList.Length;
        wnp.Write((Int16)cityChestList_length);
        for (int i = 0; i < cityChestList_length; i++)
        {
            cityChestList[i].Write(wnp);
        }
    }
}
