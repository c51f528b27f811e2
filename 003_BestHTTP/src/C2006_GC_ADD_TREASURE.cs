/*
 * Carries a status and a counted list of allTreasuresList entries for message 2006/1020. Read
 * skips the two 16-bit header values, then reads the status, a count and each element in turn.
 * Write emits the codes, the status, the count and each element in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1020, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_ADD_TREASURE : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1020 = 20061020.
    /// </summary>
    public const int CmdKey = 20061020;
    public C2006_GC_ADD_TREASURE()
    {
    }

    public Int16 status { get; set; }
    public allTreasuresList[] listAllTreasures { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        int listAllTreasures_length = rnp.ReadShort();
        listAllTreasures = new allTreasuresList[listAllTreasures_length];
        for (int i = 0; i < listAllTreasures_length; i++)
        {
            listAllTreasures[i] = new allTreasuresList();
            listAllTreasures[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1020);
        wnp.Write(status);
        // A null array is sent as count 0. The count travels as Int16, so the array must hold at
        // most 32767 entries, none of them null.
        int listAllTreasures_length = listAllTreasures == null ? 0 : listAllTreasures.Length;
        wnp.Write((Int16)listAllTreasures_length);
        for (int i = 0; i < listAllTreasures_length; i++)
        {
            listAllTreasures[i].Write(wnp);
        }
    }
}
