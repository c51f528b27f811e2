/*
 * Converts one message made of a visualId integer followed by a counted array of listAttr entries.
 * Each entry serializes itself, and Read and Write keep the count as a short just ahead of the
 * entries.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1015, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_TROOP_ATTR : ProtocolBase
{
    public const int CmdKey = 20041015;
    public C2004_GC_TROOP_ATTR()
    {
    }

    public Int32 visualId { get; set; }
    public listAttr[] troopAttrList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        visualId = rnp.ReadInt();
        // Zero yields an empty array that is not null. A negative short makes the array allocation
        // throw.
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
        wnp.Write((Int16)1015);
        wnp.Write(visualId);
        // A null array is written as zero entries. A length of 40000 would wrap to -25536 in the
        // Int16 cast.
        int troopAttrList_length = troopAttrList == null ? 0 : troopAttrList.Length;
        wnp.Write((Int16)troopAttrList_length);
        for (int i = 0; i < troopAttrList_length; i++)
        {
            troopAttrList[i].Write(wnp);
        }
    }
}
