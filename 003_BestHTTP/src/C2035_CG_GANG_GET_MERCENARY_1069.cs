/*
 * Builds request 2035/1069 with no payload. Write sends only the header shorts 2035 and 1069, and
 * Read consumes just those two shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2035/1069, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_CG_GANG_GET_MERCENARY_1069 : ProtocolBase
{
    public C2035_CG_GANG_GET_MERCENARY_1069()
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
        wnp.Write((Int16)1069);
    }
}
