/*
 * Carries one 64-bit player id after the 2009/6107 header. Unlike the 6106 reply, it has no status
 * short.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2009/6107, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_PVP_AGREE_PUSH : ProtocolBase
{
    /// <summary>
    /// 2009 * 10000 + 6107 = 20096107.
    /// </summary>
    public const int CmdKey = 20096107;
    public C2009_GC_FRIEND_PVP_AGREE_PUSH()
    {
    }

    public Int64 playerId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Write puts playerId directly after the header, so it is read right after the two header
        // shorts.
        playerId = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6107);
        wnp.Write(playerId);
    }
}
