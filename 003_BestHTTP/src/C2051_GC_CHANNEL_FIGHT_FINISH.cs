/*
 * Reply 2051/1005 with three Int32 fields, cityId, state and score. They are written after the
 * pair and read in that order after two skipped shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2051/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_GC_CHANNEL_FIGHT_FINISH : ProtocolBase
{
    /// <summary>
    /// 2051 × 10000 + 1005 = 20511005.
    /// </summary>
    public const int CmdKey = 20511005;
    public C2051_GC_CHANNEL_FIGHT_FINISH()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 state { get; set; }
    public Int32 score { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Same field sequence as 2051/1006; only the command short differs.
        cityId = rnp.ReadInt();
        state = rnp.ReadInt();
        score = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1005);
        wnp.Write(cityId);
        wnp.Write(state);
        wnp.Write(score);
    }
}
