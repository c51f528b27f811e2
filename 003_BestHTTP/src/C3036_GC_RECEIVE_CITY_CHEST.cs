/*
 * Carries message 3036/1036 (key 30361036, that is 3036 * 10000 + 1036) with an Int16 status and
 * an Int32 chestId. Write emits the header and then both fields; Read skips the header and takes
 * status before chestId, 6 bytes in all.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1036, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_RECEIVE_CITY_CHEST : ProtocolBase
{
    public const int CmdKey = 30361036;
    public C3036_GC_RECEIVE_CITY_CHEST()
    {
    }

    public Int16 status { get; set; }
    public Int32 chestId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        chestId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1036);
        wnp.Write(status);
        wnp.Write(chestId);
    }
}
