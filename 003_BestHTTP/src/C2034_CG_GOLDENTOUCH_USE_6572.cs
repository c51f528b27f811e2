/*
 * Builds request 2034/6572 with an empty body. Write sends only the header shorts 2034 and 6572,
 * and Read just consumes those two shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2034/6572: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2034_CG_GOLDENTOUCH_USE_6572 : ProtocolBase
{
    public C2034_CG_GOLDENTOUCH_USE_6572()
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
        wnp.Write((Int16)2034);
        wnp.Write((Int16)6572);
    }
}
