/*
 * Maps message 2035/1056 to a status short and an Int32 gangLevel placed after the two header
 * shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1056, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GANG_LEVEL_UP : ProtocolBase
{
    /// <summary>
    /// 20351056 joins the header values 2035 and 1056 that Write emits.
    /// </summary>
    public const int CmdKey = 20351056;
    public C2035_GC_GANG_LEVEL_UP()
    {
    }

    public Int16 status { get; set; }
    public Int32 gangLevel { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // status precedes gangLevel in both Read and Write, and the two orders must stay equal.
        status = rnp.ReadShort();
        gangLevel = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1056);
        wnp.Write(status);
        wnp.Write(gangLevel);
    }
}
