/*
 * Holds only a status short after the 2009/6106 header. Read skips the two header shorts before
 * taking it.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2009/6106, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_PVP_AGREE : ProtocolBase
{
    /// <summary>
    /// 2009 * 10000 + 6106 = 20096106.
    /// </summary>
    public const int CmdKey = 20096106;
    public C2009_GC_FRIEND_PVP_AGREE()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These two shorts sit where Write puts 2009 and 6106, so status lines up after them.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6106);
        wnp.Write(status);
    }
}
