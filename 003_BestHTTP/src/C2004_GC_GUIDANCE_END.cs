/*
 * Moves a single status short between the stream and the object. Read skips the two header shorts
 * first, and Write puts the header back before the same short.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1046, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_GUIDANCE_END : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1046, built from the two header codes.
    /// </summary>
    public const int CmdKey = 20041046;
    public C2004_GC_GUIDANCE_END()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1046);
        wnp.Write(status);
    }
}
