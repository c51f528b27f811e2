/*
 * Decodes and encodes message 3036/1024. It holds a city id, an Int64 player id, a name string, an
 * icon id, two Byte flags and eight Int32 values, then a ListPraise list and a ListRevenue list.
 * Each list is an Int16 count followed by entries that read or write themselves from the same
 * packet. Write emits the fields in exactly the order Read consumes them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1024, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_GET_CITY_SHOW : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1024 = 30361024.
    /// </summary>
    public const int CmdKey = 30361024;
    public C3036_GC_GET_CITY_SHOW()
    {
    }

    public Int32 cityId { get; set; }
    public Int64 playerId { get; set; }
    /// <summary>
    /// This is the only string field. It is read with ReadString and sent with the matching Write
    /// overload, between the player id and the icon id.
    /// </summary>
    public string name { get; set; }
    public Int32 iconId { get; set; }
    /// <summary>
    /// These two flags are Bytes rather than bools, so they stay numeric, as they are on the wire.
    /// </summary>
    public Byte isCanPraise { get; set; }
    public Byte isCanRevenue { get; set; }
    public Int32 praiseCount { get; set; }
    public Int32 praiseVal { get; set; }
    public Int32 diamond { get; set; }
    public Int32 revenueCount { get; set; }
    public Int32 nextRevenueTime { get; set; }
    public Int32 protectTime { get; set; }
    public Int32 setIconCDTime { get; set; }
    public ListPraise[] praiseList { get; set; }
    public ListRevenue[] revenueList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        // The player id is the only Int64 in this message, so it is read with ReadLong rather than
        // ReadInt.
        playerId = rnp.ReadLong();
        name = rnp.ReadString();
        iconId = rnp.ReadInt();
        isCanPraise = rnp.ReadByte();
        isCanRevenue = rnp.ReadByte();
        praiseCount = rnp.ReadInt();
        praiseVal = rnp.ReadInt();
        diamond = rnp.ReadInt();
        revenueCount = rnp.ReadInt();
        nextRevenueTime = rnp.ReadInt();
        protectTime = rnp.ReadInt();
        setIconCDTime = rnp.ReadInt();
        // The praise entries come first and the revenue entries second. Each array is new after
        // Read and is empty for a count of 0.
        int praiseList_length = rnp.ReadShort();
        praiseList = new ListPraise[praiseList_length];
        for (int i = 0; i < praiseList_length; i++)
        {
            praiseList[i] = new ListPraise();
            praiseList[i].Read(rnp);
        }
        int revenueList_length = rnp.ReadShort();
        revenueList = new ListRevenue[revenueList_length];
        for (int i = 0; i < revenueList_length; i++)
        {
            revenueList[i] = new ListRevenue();
            revenueList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1024);
        wnp.Write(cityId);
        wnp.Write(playerId);
        wnp.Write(name);
        wnp.Write(iconId);
        wnp.Write(isCanPraise);
        wnp.Write(isCanRevenue);
        wnp.Write(praiseCount);
        wnp.Write(praiseVal);
        wnp.Write(diamond);
        wnp.Write(revenueCount);
        wnp.Write(nextRevenueTime);
        wnp.Write(protectTime);
        wnp.Write(setIconCDTime);
        // A null list is written as count 0. Each count is cast to Int16, so it must stay within
        // 32767.
        int praiseList_length = praiseList == null ? 0 : praiseList.Length;
        wnp.Write((Int16)praiseList_length);
        for (int i = 0; i < praiseList_length; i++)
        {
            praiseList[i].Write(wnp);
        }
        int revenueList_length = revenueList == null ? 0 : revenueList.Length;
        wnp.Write((Int16)revenueList_length);
        for (int i = 0; i < revenueList_length; i++)
        {
            revenueList[i].Write(wnp);
        }
    }
}
