/*
 * Models message 2001/120, whose one field, a 32-bit iconId, follows the two 16-bit header values.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/120, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_PLAYER_UPDATE_ICON : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 120 = 20010120, which matches the header pair that Write sends.
    /// </summary>
    public const int CmdKey = 20010120;
    public C2001_GC_PLAYER_UPDATE_ICON()
    {
    }

    public Int32 iconId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // iconId is read right after the header, where Write puts it.
        iconId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)120);
        wnp.Write(iconId);
    }
}
