/*
 * Carries message 3036/1038 (key 30361038) with iconId, time and a counted list of listCityId
 * records. Write emits the header, the two Int32, an Int16 count and each record; Read takes them
 * in that order and lets each record read itself from the same cursor.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1038, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_SET_CITY_ICON : ProtocolBase
{
    public const int CmdKey = 30361038;
    public C3036_GC_SET_CITY_ICON()
    {
    }

    public Int32 iconId { get; set; }
    public Int32 time { get; set; }
    public listCityId[] cityIdList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        iconId = rnp.ReadInt();
        time = rnp.ReadInt();
        // The count follows the two Int32, 8 bytes into the body. A null list written by Write
        // arrives as 0 and becomes an empty array, and a negative count makes the allocation
        // throw.
        int cityIdList_length = rnp.ReadShort();
        cityIdList = new listCityId[cityIdList_length];
        for (int i = 0; i < cityIdList_length; i++)
        {
            cityIdList[i] = new listCityId();
            cityIdList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1038);
        wnp.Write(iconId);
        wnp.Write(time);
        int cityIdList_length = cityIdList == null ? 0 : cityIdList.Length;
        wnp.Write((Int16)cityIdList_length);
        for (int i = 0; i < cityIdList_length; i++)
        {
            cityIdList[i].Write(wnp);
        }
    }
}
