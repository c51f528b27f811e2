/*
 * Request 2059/1003 sends one Int32 modelId after the two header shorts; Read takes them in the
 * same order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2059/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2059_CG_PYRAMID_DUN_1003 : ProtocolBase
{
    public C2059_CG_PYRAMID_DUN_1003()
    {
    }

    public Int32 modelId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // modelId is the only body field and follows the skipped header directly.
        modelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2059);
        wnp.Write((Int16)1003);
        wnp.Write(modelId);
    }
}
