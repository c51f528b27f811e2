/*
 * Handles a header-only message. Read and Write agree on two shorts, 2016 first and 6804 second,
 * and carry nothing after them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2016/6804: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2016_GC_REPLACE_ACHIEVEMENT : ProtocolBase
{
    /// <summary>
    /// Derived from the header as 2016 * 10000 + 6804 = 20166804.
    /// </summary>
    public const int CmdKey = 20166804;
    public C2016_GC_REPLACE_ACHIEVEMENT()
    {
    }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2016);
        wnp.Write((Int16)6804);
    }
}
