/*
 * Request 2009/6124 has no body. Write sends just the two shorts 2009 and 6124, and Read consumes
 * two shorts and stores nothing.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2009/6124, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_CG_FRIEND_APPLY_AGREE_ALL_6124 : ProtocolBase
{
    public C2009_CG_FRIEND_APPLY_AGREE_ALL_6124()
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
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6124);
    }
}
