/*
 * Carries vipLevel and rechargeDiamond, both Int32, after the header. Read and Write use the same
 * field order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2024/8100, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2024_GC_VIP_UPGRADE_PUSH : ProtocolBase
{
    /// <summary>
    /// 2024 * 10000 + 8100 = 20248100; the second number takes the full low four digits.
    /// </summary>
    public const int CmdKey = 20248100;
    public C2024_GC_VIP_UPGRADE_PUSH()
    {
    }

    public Int32 vipLevel { get; set; }
    public Int32 rechargeDiamond { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // vipLevel is read first and rechargeDiamond second, matching the write sequence.
        vipLevel = rnp.ReadInt();
        rechargeDiamond = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2024);
        wnp.Write((Int16)8100);
        wnp.Write(vipLevel);
        wnp.Write(rechargeDiamond);
    }
}
