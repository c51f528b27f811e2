/*
 * Carries message 3036/1044 (key 30361044) with a byte isCanRevenue and an Int32 revenueTime.
 * Write emits the header and then both fields; Read skips the header and takes the byte before the
 * Int32, 5 bytes in all.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1044, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_UPDATE_REVENUE_TIME : ProtocolBase
{
    public const int CmdKey = 30361044;
    public C3036_GC_UPDATE_REVENUE_TIME()
    {
    }

    public Byte isCanRevenue { get; set; }
    public Int32 revenueTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        isCanRevenue = rnp.ReadByte();
        revenueTime = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1044);
        wnp.Write(isCanRevenue);
        wnp.Write(revenueTime);
    }
}
