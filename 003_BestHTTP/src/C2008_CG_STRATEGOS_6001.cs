/*
 * Request 2008/6001 has no body. Write sends just the two shorts 2008 and 6001, and Read consumes
 * two shorts and stores nothing.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2008/6001, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_STRATEGOS_6001 : ProtocolBase
{
    public C2008_CG_STRATEGOS_6001()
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
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6001);
    }
}
