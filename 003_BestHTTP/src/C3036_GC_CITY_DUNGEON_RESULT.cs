/*
 * Message 3036/1007 holds an Int32 dungeon id followed by a single Byte star value, both after the
 * header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1007, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_CITY_DUNGEON_RESULT : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1007 = 30361007, the key for this message.
    /// </summary>
    public const int CmdKey = 30361007;
    public C3036_GC_CITY_DUNGEON_RESULT()
    {
    }

    public Int32 dungeonId { get; set; }
    /// <summary>
    /// Held as a Byte, so it ranges from 0 to 255.
    /// </summary>
    public Byte star { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        dungeonId = rnp.ReadInt();
        star = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1007);
        wnp.Write(dungeonId);
        wnp.Write(star);
    }
}
