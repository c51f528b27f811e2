/*
 * Carries a single 32-bit limit after the 2009/6121 header. It is read with ReadInt and written
 * back through the Int32 overload.
 */
using Net.Package;
using System;

/// <summary>
/// The most friends the player may have (2009/6121).
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_UPPER_LIMIT : ProtocolBase
{
    /// <summary>
    /// 2009 * 10000 + 6121 = 20096121.
    /// </summary>
    public const int CmdKey = 20096121;
    public C2009_GC_FRIEND_UPPER_LIMIT()
    {
    }

    public Int32 upperLimit { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // This field is 32 bits wide, not a short, so the read width must match Write's Int32 or
        // later bytes would shift.
        upperLimit = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6121);
        wnp.Write(upperLimit);
    }
}
