/*
 * Carries message 3036/1034 (key 30361034) with playerName, diamond, tili, isPraise and time, in
 * the same field order as a ListPraise record but preceded by the header. Write and Read take the
 * fields in one order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1034, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_PUSH_PRAISE : ProtocolBase
{
    public const int CmdKey = 30361034;
    public C3036_GC_PUSH_PRAISE()
    {
    }

    public string playerName { get; set; }
    public Int32 diamond { get; set; }
    public Int32 tili { get; set; }
    public Byte isPraise { get; set; }
    public Int64 time { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The string comes as an Int16 byte count and that many UTF-8 bytes; a null name written
        // by Write comes back as an empty string.
        playerName = rnp.ReadString();
        diamond = rnp.ReadInt();
        tili = rnp.ReadInt();
        isPraise = rnp.ReadByte();
        time = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1034);
        wnp.Write(playerName);
        wnp.Write(diamond);
        wnp.Write(tili);
        wnp.Write(isPraise);
        wnp.Write(time);
    }
}
