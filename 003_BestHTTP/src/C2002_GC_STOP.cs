/*
 * Uses the same layout as the 2002/1002 move message but under sub-number 1004. Read and Write
 * handle an Int32 visualId, x and y after the header, in matching order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2002/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2002_GC_STOP : ProtocolBase
{
    /// <summary>
    /// 2002 * 10000 + 1004 = 20021004.
    /// </summary>
    public const int CmdKey = 20021004;
    public C2002_GC_STOP()
    {
    }

    public Int32 visualId { get; set; }
    public Int32 x { get; set; }
    public Int32 y { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        visualId = rnp.ReadInt();
        x = rnp.ReadInt();
        y = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2002);
        // On the wire, only this sub-number tells the message apart from the move message.
        wnp.Write((Int16)1004);
        wnp.Write(visualId);
        wnp.Write(x);
        wnp.Write(y);
    }
}
