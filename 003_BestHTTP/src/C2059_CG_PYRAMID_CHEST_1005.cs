/*
 * Request 2059/1005 sends one Int32 boxId after the two header shorts; Read takes them in the same
 * order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2059/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2059_CG_PYRAMID_CHEST_1005 : ProtocolBase
{
    public C2059_CG_PYRAMID_CHEST_1005()
    {
    }

    public Int32 boxId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // boxId is the only body field, read right after the skipped header.
        boxId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2059);
        wnp.Write((Int16)1005);
        wnp.Write(boxId);
    }
}
