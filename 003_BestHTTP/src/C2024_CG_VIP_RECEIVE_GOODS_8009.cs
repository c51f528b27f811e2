/*
 * Builds a request with one Int32 vipLevel after its header. It has no CmdKey, like the other
 * request classes.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2024/8009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2024_CG_VIP_RECEIVE_GOODS_8009 : ProtocolBase
{
    public C2024_CG_VIP_RECEIVE_GOODS_8009()
    {
    }

    public Int32 vipLevel { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // vipLevel is the only field. It is sent as 0 if it is never set.
        vipLevel = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2024);
        wnp.Write((Int16)8009);
        // The field follows the 2024, 8009 header directly.
        wnp.Write(vipLevel);
    }
}
