/*
 * Converts one message with nine scalar fields and a trailing counted array of listAttr entries.
 * Level is the only short among the scalars, so changing its position or type shifts every later
 * read. Read and Write list the fields in one shared order, and each listAttr handles its own part
 * of the stream.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1031, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_SKILL_ADD_TROOP : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1031.
    /// </summary>
    public const int CmdKey = 20041031;
    public C2004_GC_SKILL_ADD_TROOP()
    {
    }

    public Int32 visualId { get; set; }
    public Int32 controlId { get; set; }
    public Int32 troopId { get; set; }
    public Int32 attrId { get; set; }
    public Int16 level { get; set; }
    public Int32 x { get; set; }
    public Int32 y { get; set; }
    public Int32 hp { get; set; }
    public Int32 maxHp { get; set; }
    public listAttr[] troopAttrList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        visualId = rnp.ReadInt();
        controlId = rnp.ReadInt();
        troopId = rnp.ReadInt();
        attrId = rnp.ReadInt();
        level = rnp.ReadShort();
        x = rnp.ReadInt();
        y = rnp.ReadInt();
        hp = rnp.ReadInt();
        maxHp = rnp.ReadInt();
        // The count is a signed short. Zero gives an empty array, and a negative value makes the
        // allocation throw.
        int troopAttrList_length = rnp.ReadShort();
        troopAttrList = new listAttr[troopAttrList_length];
        for (int i = 0; i < troopAttrList_length; i++)
        {
            troopAttrList[i] = new listAttr();
            troopAttrList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1031);
        wnp.Write(visualId);
        wnp.Write(controlId);
        wnp.Write(troopId);
        wnp.Write(attrId);
        wnp.Write(level);
        wnp.Write(x);
        wnp.Write(y);
        wnp.Write(hp);
        wnp.Write(maxHp);
        // Null goes out as zero entries. Lengths over 32767 wrap in the Int16 cast, so 32768 would
        // be written as -32768.
        int troopAttrList_length = troopAttrList == null ? 0 : troopAttrList.Length;
        wnp.Write((Int16)troopAttrList_length);
        for (int i = 0; i < troopAttrList_length; i++)
        {
            troopAttrList[i].Write(wnp);
        }
    }
}
