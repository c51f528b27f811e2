/*
 * Request 2008/6017 carries three Int32 values (strategosId, itemId, changeId) and then two bytes,
 * equipType and state. Read and Write list the fields in the same order, and that order alone
 * decides where each value sits in the bytes.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2008/6017, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_STRATEGOS_EQUIP_6017 : ProtocolBase
{
    public C2008_CG_STRATEGOS_EQUIP_6017()
    {
    }

    public Int32 strategosId { get; set; }
    public Int32 itemId { get; set; }
    public Int32 changeId { get; set; }
    /// <summary>
    /// equipType is a single byte here, while 2008/6023 sends it as an Int32.
    /// </summary>
    public Byte equipType { get; set; }
    public Byte state { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        strategosId = rnp.ReadInt();
        itemId = rnp.ReadInt();
        changeId = rnp.ReadInt();
        equipType = rnp.ReadByte();
        state = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6017);
        wnp.Write(strategosId);
        wnp.Write(itemId);
        wnp.Write(changeId);
        wnp.Write(equipType);
        wnp.Write(state);
    }
}
