/*
 * Carries request 2004/1045, which holds one Int32 guidanceId after the header. Read skips the two
 * header shorts before taking it.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1045, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_END_GUIDANCE_1045 : ProtocolBase
{
    public C2004_CG_END_GUIDANCE_1045()
    {
    }

    public Int32 guidanceId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        guidanceId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        // The header goes first, then guidanceId, the only body field.
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1045);
        wnp.Write(guidanceId);
    }
}
