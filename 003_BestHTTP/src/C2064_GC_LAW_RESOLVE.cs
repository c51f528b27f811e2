/*
 * Reply 2064/1010 holding one Int16 status after the two-value header. Read skips the header
 * values without checking them, and Write emits them followed by status.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2064/1010, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2064_GC_LAW_RESOLVE : ProtocolBase
{
    /// <summary>
    /// Equals 2064 × 10000 + 1010, which joins the header values.
    /// </summary>
    public const int CmdKey = 20641010;
    public C2064_GC_LAW_RESOLVE()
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
        wnp.Write((Int16)2064);
        wnp.Write((Int16)1010);
        wnp.Write(status);
    }
}
