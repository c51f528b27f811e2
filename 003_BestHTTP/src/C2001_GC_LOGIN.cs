/*
 * Models message 2001/109, which carries seventeen player fields after the two 16-bit header
 * values. Read and Write walk these fields in one fixed order, so a field added to one method must
 * be added at the same position in the other, or every later field would be read from the wrong
 * bytes.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/109, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_LOGIN : ProtocolBase
{
    /// <summary>
    /// 2001 × 10000 + 109 = 20010109, the header pair that Write sends.
    /// </summary>
    public const int CmdKey = 20010109;
    public C2001_GC_LOGIN()
    {
    }

    public Int64 playerId { get; set; }
    public string playerName { get; set; }
    public Int32 icon { get; set; }
    public Int32 level { get; set; }
    public Byte country { get; set; }
    public Int32 gold { get; set; }
    public Int32 silver { get; set; }
    public Int32 basis { get; set; }
    public Int32 ration { get; set; }
    public Int32 max_ration { get; set; }
    public Int32 sword { get; set; }
    public Int32 vipLevel { get; set; }
    public Int64 gangId { get; set; }
    public string gangName { get; set; }
    public Int32 server { get; set; }
    public Int32 times { get; set; }
    public Int32 total_times { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Widths differ by field: playerId and gangId are 64-bit, country is one byte, playerName
        // and gangName are strings, and the rest are 32-bit. Each read must therefore use the same
        // width that Write used at that position.
        playerId = rnp.ReadLong();
        playerName = rnp.ReadString();
        icon = rnp.ReadInt();
        level = rnp.ReadInt();
        country = rnp.ReadByte();
        gold = rnp.ReadInt();
        silver = rnp.ReadInt();
        basis = rnp.ReadInt();
        ration = rnp.ReadInt();
        max_ration = rnp.ReadInt();
        sword = rnp.ReadInt();
        vipLevel = rnp.ReadInt();
        gangId = rnp.ReadLong();
        gangName = rnp.ReadString();
        server = rnp.ReadInt();
        times = rnp.ReadInt();
        total_times = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)109);
        wnp.Write(playerId);
        wnp.Write(playerName);
        wnp.Write(icon);
        wnp.Write(level);
        wnp.Write(country);
        wnp.Write(gold);
        wnp.Write(silver);
        wnp.Write(basis);
        wnp.Write(ration);
        wnp.Write(max_ration);
        wnp.Write(sword);
        wnp.Write(vipLevel);
        wnp.Write(gangId);
        wnp.Write(gangName);
        wnp.Write(server);
        wnp.Write(times);
        wnp.Write(total_times);
    }
}
