/*
 * Decodes and encodes message 2006/1002: five Int32 values, one Byte, four Int64 times, then four
 * lists, each prefixed by its own 16-bit count. Read discards the two 16-bit header values and
 * reads the scalars in declaration order. It then fills woodList, goldList, cwtbList and
 * cbResetList one after another, and each element's own Read consumes its bytes from the shared
 * packet. Write emits the two codes and then the same sequence. The list order wood, gold, cwtb,
 * cbReset must stay identical in both methods, or every later value shifts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_CONQUEST_INFO : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1002 = 20061002.
    /// </summary>
    public const int CmdKey = 20061002;
    public C2006_GC_CONQUEST_INFO()
    {
    }

    public Int32 rank { get; set; }
    public Int32 score { get; set; }
    public Int32 maxRankId { get; set; }
    public Int32 curConWinNum { get; set; }
    public Int32 nextCwNum { get; set; }
    public Byte cwtbReset { get; set; }
    public Int64 cbResetTime { get; set; }
    public Int64 cwtbResetTime { get; set; }
    public Int64 woodCDTime { get; set; }
    public Int64 woodResetTime { get; set; }
    public listWood[] woodList { get; set; }
    public listGold[] goldList { get; set; }
    public listCwtb[] cwtbList { get; set; }
    public listCbReset[] cbResetList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        rank = rnp.ReadInt();
        score = rnp.ReadInt();
        maxRankId = rnp.ReadInt();
        curConWinNum = rnp.ReadInt();
        nextCwNum = rnp.ReadInt();
        // cwtbReset is a single byte between the Int32 block and the Int64 block, so changing its
        // type would move every later field.
        cwtbReset = rnp.ReadByte();
        cbResetTime = rnp.ReadLong();
        cwtbResetTime = rnp.ReadLong();
        woodCDTime = rnp.ReadLong();
        woodResetTime = rnp.ReadLong();
        // The Int16 count is widened to int. A negative value makes the array allocation throw
        // OverflowException, and 0 gives an empty array rather than null.
        int woodList_length = rnp.ReadShort();
        woodList = new listWood[woodList_length];
        for (int i = 0; i < woodList_length; i++)
        {
            woodList[i] = new listWood();
            woodList[i].Read(rnp);
        }
        int goldList_length = rnp.ReadShort();
        goldList = new listGold[goldList_length];
        for (int i = 0; i < goldList_length; i++)
        {
            goldList[i] = new listGold();
            goldList[i].Read(rnp);
        }
        int cwtbList_length = rnp.ReadShort();
        cwtbList = new listCwtb[cwtbList_length];
        for (int i = 0; i < cwtbList_length; i++)
        {
            cwtbList[i] = new listCwtb();
            cwtbList[i].Read(rnp);
        }
        int cbResetList_length = rnp.ReadShort();
        cbResetList = new listCbReset[cbResetList_length];
        for (int i = 0; i < cbResetList_length; i++)
        {
            cbResetList[i] = new listCbReset();
            cbResetList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1002);
        wnp.Write(rank);
        wnp.Write(score);
        wnp.Write(maxRankId);
        wnp.Write(curConWinNum);
        wnp.Write(nextCwNum);
        wnp.Write(cwtbReset);
        wnp.Write(cbResetTime);
        wnp.Write(cwtbResetTime);
        wnp.Write(woodCDTime);
        wnp.Write(woodResetTime);
        // A null list is written as count 0. Each list must have at most 32767 entries and no null
        // elements, because every element's Write is called.
        int woodList_length = woodList == null ? 0 : woodList.Length;
        wnp.Write((Int16)woodList_length);
        for (int i = 0; i < woodList_length; i++)
        {
            woodList[i].Write(wnp);
        }
        int goldList_length = goldList == null ? 0 : goldList.Length;
        wnp.Write((Int16)goldList_length);
        for (int i = 0; i < goldList_length; i++)
        {
            goldList[i].Write(wnp);
        }
        int cwtbList_length = cwtbList == null ? 0 : cwtbList.Length;
        wnp.Write((Int16)cwtbList_length);
        for (int i = 0; i < cwtbList_length; i++)
        {
            cwtbList[i].Write(wnp);
        }
        int cbResetList_length = cbResetList == null ? 0 : cbResetList.Length;
        wnp.Write((Int16)cbResetList_length);
        for (int i = 0; i < cbResetList_length; i++)
        {
            cbResetList[i].Write(wnp);
        }
    }
}
