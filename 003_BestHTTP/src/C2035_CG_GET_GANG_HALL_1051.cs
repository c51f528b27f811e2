/*
 * Builds request 2035/1051 with an empty body. Write emits only the header shorts 2035 and 1051,
 * and Read only consumes those two shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2035/1051, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_CG_GET_GANG_HALL_1051 : ProtocolBase
{
    public C2035_CG_GET_GANG_HALL_1051()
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
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1051);
    }
}
