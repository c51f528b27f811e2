/*
 * Reply 2059/1004 holds one status short after the header; Read and Write handle the fields in the
 * same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2059/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2059_GC_PYRAMID_DUN : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2059 * 10000 + 1004 = 20591004.
    /// </summary>
    public const int CmdKey = 20591004;
    public C2059_GC_PYRAMID_DUN()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The header shorts come first, so status is the third short on the wire.
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2059);
        wnp.Write((Int16)1004);
        wnp.Write(status);
    }
}
