/*
 * Message 2009/6125 holds only a status short after the header pair. Read skips the pair and takes
 * the status, and Write sends 2009, 6125 and the status.
 */
using Net.Package;
using System;

/// <summary>
/// The answer 2009/6125 to accepting every invite: its status (the friends come with 2009/6126).
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_APPLY_AGREE_ALL : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6125.
    /// </summary>
    public const int CmdKey = 20096125;
    public C2009_GC_FRIEND_APPLY_AGREE_ALL()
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
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6125);
        wnp.Write(status);
    }
}
