/*
 * Carries a short status and then an Int32 vipLevel. Read and Write share the same widths and
 * order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2024/8010, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2024_GC_VIP_RECEIVE_GOODS : ProtocolBase
{
    /// <summary>
    /// 2024 * 10000 + 8010 = 20248010.
    /// </summary>
    public const int CmdKey = 20248010;
    public C2024_GC_VIP_RECEIVE_GOODS()
    {
    }

    public Int16 status { get; set; }
    public Int32 vipLevel { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // status (Int16) comes before vipLevel (Int32). Reversing them would misread both values.
        status = rnp.ReadShort();
        vipLevel = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2024);
        wnp.Write((Int16)8010);
        wnp.Write(status);
        wnp.Write(vipLevel);
    }
}
