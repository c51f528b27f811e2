/*
 * Reply 2046/1004 holding an Int16 status and an Int32 index. Both are written after the pair and
 * read back in the same order after two discarded shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2046/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2046_GC_STORE_BUY_GOODS : ProtocolBase
{
    /// <summary>
    /// 2046 × 10000 + 1004 = 20461004.
    /// </summary>
    public const int CmdKey = 20461004;
    public C2046_GC_STORE_BUY_GOODS()
    {
    }

    /// <summary>
    /// Read takes this with ReadShort, and the index that follows with ReadInt.
    /// </summary>
    public Int16 status { get; set; }
    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2046);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(index);
    }
}
