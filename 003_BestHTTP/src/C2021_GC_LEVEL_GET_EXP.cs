/*
 * Reads and writes four Int32 values and a trailing Byte in one fixed order. Compared with the
 * 2021/8002 message it adds exp and the upgrade flag.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2021/8003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2021_GC_LEVEL_GET_EXP : ProtocolBase
{
    /// <summary>
    /// 2021 * 10000 + 8003 = 20218003.
    /// </summary>
    public const int CmdKey = 20218003;
    public C2021_GC_LEVEL_GET_EXP()
    {
    }

    public Int32 level { get; set; }
    public Int32 exp { get; set; }
    public Int32 currExp { get; set; }
    public Int32 levelExp { get; set; }
    public Byte upgrade { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The reading order is level, exp, currExp, levelExp (all Int32) and then upgrade as a
        // single Byte. Write follows the same sequence.
        level = rnp.ReadInt();
        exp = rnp.ReadInt();
        currExp = rnp.ReadInt();
        levelExp = rnp.ReadInt();
        upgrade = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2021);
        wnp.Write((Int16)8003);
        wnp.Write(level);
        wnp.Write(exp);
        wnp.Write(currExp);
        wnp.Write(levelExp);
        // The Byte goes last, after the four ints, so the writer's order matches the reader's.
        wnp.Write(upgrade);
    }
}
