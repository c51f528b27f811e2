/*
 * Request 2061/1001 with no body. Write emits only the two Int16 header values, and Read consumes
 * and discards them, which leaves the packet positioned after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2061/1001, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2061_CG_ESCORT_SYSTEM_1001 : ProtocolBase
{
    public C2061_CG_ESCORT_SYSTEM_1001()
    {
    }


    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2061);
        wnp.Write((Int16)1001);
    }
}
