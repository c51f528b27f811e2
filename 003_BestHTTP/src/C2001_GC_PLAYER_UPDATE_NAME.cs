/*
 * Models message 2001/122, which carries a 64-bit playerId and then a string name after the two
 * 16-bit header values.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/122, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_PLAYER_UPDATE_NAME : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 122 = 20010122, the header pair that Write sends.
    /// </summary>
    public const int CmdKey = 20010122;
    public C2001_GC_PLAYER_UPDATE_NAME()
    {
    }

    public Int64 playerId { get; set; }
    public string name { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // playerId must come before name on both sides, because the string read starts where the
        // eight-byte id ends.
        playerId = rnp.ReadLong();
        name = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)122);
        wnp.Write(playerId);
        wnp.Write(name);
    }
}
