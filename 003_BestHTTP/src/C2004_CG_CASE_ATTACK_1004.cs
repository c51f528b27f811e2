/*
 * Carries request 2004/1004 as two Int32 ids, attackId and targetId, followed by Single dX and dY.
 * After passing over the header, Read mirrors Write field for field.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_CASE_ATTACK_1004 : ProtocolBase
{
    public C2004_CG_CASE_ATTACK_1004()
    {
    }

    public Int32 attackId { get; set; }
    public Int32 targetId { get; set; }
    public Single dX { get; set; }
    public Single dY { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Field order is the wire contract: attackId, targetId, dX, dY. Any change here must be
        // mirrored in Write.
        attackId = rnp.ReadInt();
        targetId = rnp.ReadInt();
        dX = rnp.ReadFloat();
        dY = rnp.ReadFloat();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1004);
        wnp.Write(attackId);
        wnp.Write(targetId);
        wnp.Write(dX);
        wnp.Write(dY);
    }
}
