/*
 * Moves two integers, lastProvision then updateProvision, between the stream and the object.
 * Swapping their order in only one of Read or Write would exchange the two values on the other
 * side.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1023, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_UPDATE_PROVISION : ProtocolBase
{
    /// <summary>
    /// Built from the header codes Write sends: 2004 * 10000 + 1023 = 20041023.
    /// </summary>
    public const int CmdKey = 20041023;
    public C2004_GC_UPDATE_PROVISION()
    {
    }

    public Int32 lastProvision { get; set; }
    public Int32 updateProvision { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        lastProvision = rnp.ReadInt();
        updateProvision = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1023);
        wnp.Write(lastProvision);
        wnp.Write(updateProvision);
    }
}
