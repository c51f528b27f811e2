/*
 * Carries message 3036/1016 (key 30361016) with cityId, exploreCount and a counted list of
 * ExploreList records. Write emits the header, the two Int32, an Int16 count and each record; Read
 * mirrors that order, and each ExploreList then reads its own nested reward list from the same
 * cursor.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1016, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_MANY_EXPLORE_CITY : ProtocolBase
{
    public const int CmdKey = 30361016;
    public C3036_GC_MANY_EXPLORE_CITY()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 exploreCount { get; set; }
    public ExploreList[] exploreList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        exploreCount = rnp.ReadInt();
        // The count sits right after the two Int32, so it starts 8 bytes past the header;
        // reordering the fields in either method would misplace it. A negative count makes the
        // array allocation throw.
        int exploreList_length = rnp.ReadShort();
        exploreList = new ExploreList[exploreList_length];
        for (int i = 0; i < exploreList_length; i++)
        {
            exploreList[i] = new ExploreList();
            exploreList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1016);
        wnp.Write(cityId);
        wnp.Write(exploreCount);
        int exploreList_length = exploreList == null ? 0 : exploreList.Length;
        wnp.Write((Int16)exploreList_length);
        for (int i = 0; i < exploreList_length; i++)
        {
            exploreList[i].Write(wnp);
        }
    }
}
