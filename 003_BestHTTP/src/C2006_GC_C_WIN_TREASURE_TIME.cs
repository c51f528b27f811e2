/*
 * Carries an Int16 status and an Int64 cwtbResetTime for message 2006/1028. Read skips the two
 * 16-bit header values before the fields, and Write emits the codes 2006 and 1028 and then the
 * fields in that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1028, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_C_WIN_TREASURE_TIME : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1028 = 20061028.
    /// </summary>
    public const int CmdKey = 20061028;
    public C2006_GC_C_WIN_TREASURE_TIME()
    {
    }

    public Int16 status { get; set; }
    public Int64 cwtbResetTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        cwtbResetTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1028);
        wnp.Write(status);
        wnp.Write(cwtbResetTime);
    }
}
