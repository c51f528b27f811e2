/*
 * Converts one message between the packet stream and three properties. Read and Write handle
 * status, generalId and star in one fixed order, and both methods must keep that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1039, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_ENEMY_GENERAL : ProtocolBase
{
    /// <summary>
    /// Joins the two header codes that Write emits: 2004 * 10000 + 1039 = 20041039.
    /// </summary>
    public const int CmdKey = 20041039;
    public C2004_GC_ENEMY_GENERAL()
    {
    }

    public Int16 status { get; set; }
    public Int32 generalId { get; set; }
    public Int32 star { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        generalId = rnp.ReadInt();
        star = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1039);
        wnp.Write(status);
        wnp.Write(generalId);
        wnp.Write(star);
    }
}
