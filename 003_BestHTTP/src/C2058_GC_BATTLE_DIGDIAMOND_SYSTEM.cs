/*
 * Reply 2058/1002 carries three Int32 fields, times, freeTimes and cdTime, in that fixed order
 * after the header; Read mirrors Write.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2058/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2058_GC_BATTLE_DIGDIAMOND_SYSTEM : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2058 * 10000 + 1002 = 20581002.
    /// </summary>
    public const int CmdKey = 20581002;
    public C2058_GC_BATTLE_DIGDIAMOND_SYSTEM()
    {
    }

    public Int32 times { get; set; }
    public Int32 freeTimes { get; set; }
    public Int32 cdTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The three ints are positional with no tags, so reordering them on one side would swap
        // the values silently.
        times = rnp.ReadInt();
        freeTimes = rnp.ReadInt();
        cdTime = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2058);
        wnp.Write((Int16)1002);
        wnp.Write(times);
        wnp.Write(freeTimes);
        wnp.Write(cdTime);
    }
}
