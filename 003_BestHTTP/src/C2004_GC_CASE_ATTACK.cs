/*
 * Handles message 2004/1005: an Int16 status ahead of the attackId, targetId, dX, dY layout that
 * the 2004/1004 request uses. Read and Write keep that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_CASE_ATTACK : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1005 = 20041005.
    /// </summary>
    public const int CmdKey = 20041005;
    public C2004_GC_CASE_ATTACK()
    {
    }

    public Int16 status { get; set; }
    public Int32 attackId { get; set; }
    public Int32 targetId { get; set; }
    public Single dX { get; set; }
    public Single dY { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The leading status is what sets this layout apart from the request. Reading the ids
        // first would mix status into attackId and shift every field after it.
        status = rnp.ReadShort();
        attackId = rnp.ReadInt();
        targetId = rnp.ReadInt();
        dX = rnp.ReadFloat();
        dY = rnp.ReadFloat();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1005);
        wnp.Write(status);
        wnp.Write(attackId);
        wnp.Write(targetId);
        wnp.Write(dX);
        wnp.Write(dY);
    }
}
