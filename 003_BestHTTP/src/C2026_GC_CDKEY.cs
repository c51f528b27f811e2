/*
 * Carries message 2026/8035 with a single short status. Read passes the two header shorts before
 * reading the status, and Write emits 2026, 8035 and the status.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2026/8035, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2026_GC_CDKEY : ProtocolBase
{
    /// <summary>
    /// Header values written side by side: 2026 and 8035 make 20268035.
    /// </summary>
    public const int CmdKey = 20268035;
    public C2026_GC_CDKEY()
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
        wnp.Write((Int16)2026);
        wnp.Write((Int16)8035);
        wnp.Write(status);
    }
}
