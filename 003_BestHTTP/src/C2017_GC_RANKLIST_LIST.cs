/*
 * Decodes and encodes a ranking page. Five scalar fields come first, then a short count, then that
 * many listRank entries, each reading and writing itself.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2017/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2017_GC_RANKLIST_LIST : ProtocolBase
{
    /// <summary>
    /// 2017 * 10000 + 1002 = 20171002.
    /// </summary>
    public const int CmdKey = 20171002;
    public C2017_GC_RANKLIST_LIST()
    {
    }

    public Byte category { get; set; }
    public Int16 page { get; set; }
    public Int32 currRanking { get; set; }
    public Int32 contValue { get; set; }
    public Int32 gangCoinNum { get; set; }
    public listRank[] rankList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Scalars are read in wire order: category as Byte, page as Int16, then three Int32
        // values. Write emits them in exactly this sequence.
        category = rnp.ReadByte();
        page = rnp.ReadShort();
        currRanking = rnp.ReadInt();
        contValue = rnp.ReadInt();
        gangCoinNum = rnp.ReadInt();
        // The count travels as a short, so it round-trips only up to 32767 entries. A negative
        // count makes the array allocation throw OverflowException.
        int rankList_length = rnp.ReadShort();
        rankList = new listRank[rankList_length];
        for (int i = 0; i < rankList_length; i++)
        {
            // Each slot gets a fresh listRank that reads its own bytes. For example, a count of 3
            // consumes three consecutive entries.
            rankList[i] = new listRank();
            rankList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2017);
        wnp.Write((Int16)1002);
        wnp.Write(category);
        wnp.Write(page);
        wnp.Write(currRanking);
        wnp.Write(contValue);
        wnp.Write(gangCoinNum);
        // A null array is sent as count 0, so a freshly constructed message writes an empty list.
        int rankList_length = rankList == null ? 0 : rankList.Length;
        wnp.Write((Int16)rankList_length);
        for (int i = 0; i < rankList_length; i++)
        {
            rankList[i].Write(wnp);
        }
    }
}
