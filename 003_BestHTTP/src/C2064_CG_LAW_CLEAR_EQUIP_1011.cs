/*
 * Request 2064/1011 carrying one Int32 lawId. Write emits the two header values and then lawId,
 * and Read mirrors this after discarding two Int16 values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2064/1011, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2064_CG_LAW_CLEAR_EQUIP_1011 : ProtocolBase
{
    public C2064_CG_LAW_CLEAR_EQUIP_1011()
    {
    }

    public Int32 lawId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These are read only to move past the header, and the values go unchecked.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        lawId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2064);
        wnp.Write((Int16)1011);
        wnp.Write(lawId);
    }
}
