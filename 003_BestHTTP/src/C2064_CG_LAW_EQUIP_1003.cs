/*
 * Request 2064/1003 carrying two Int32 fields and then two Byte fields after the two-value header.
 * Read and Write keep the same order, and changing it in only one method would misalign the other.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2064/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2064_CG_LAW_EQUIP_1003 : ProtocolBase
{
    public C2064_CG_LAW_EQUIP_1003()
    {
    }

    public Int32 lawId { get; set; }
    public Int32 modelId { get; set; }
    /// <summary>
    /// index and rune are Bytes, so they are limited to 0–255.
    /// </summary>
    public Byte index { get; set; }
    public Byte rune { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        lawId = rnp.ReadInt();
        modelId = rnp.ReadInt();
        index = rnp.ReadByte();
        rune = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2064);
        wnp.Write((Int16)1003);
        wnp.Write(lawId);
        wnp.Write(modelId);
        wnp.Write(index);
        wnp.Write(rune);
    }
}
