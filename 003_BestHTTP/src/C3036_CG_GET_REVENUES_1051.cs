/*
 * Request 3036/1051 has no body. Write emits only the Int16 codes 3036 and 1051, and Read only
 * consumes two header shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1051, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_GET_REVENUES_1051 : ProtocolBase
{
    public C3036_CG_GET_REVENUES_1051()
    {
    }


    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // Both values are dropped, so an instance holds no data after Read.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1051);
    }
}
