/*
 * Carries request 2004/1008, laid out like the 2004/1006 request except that its Int32 is
 * generalSkillId. Write and Read both use the order header, generalSkillId, dX, dY.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1008, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_CASE_GENERAL_1008 : ProtocolBase
{
    public C2004_CG_CASE_GENERAL_1008()
    {
    }

    public Int32 generalSkillId { get; set; }
    public Single dX { get; set; }
    public Single dY { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        generalSkillId = rnp.ReadInt();
        dX = rnp.ReadFloat();
        dY = rnp.ReadFloat();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        // There is no CmdKey here, so the header numbers appear only in these two writes.
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1008);
        wnp.Write(generalSkillId);
        wnp.Write(dX);
        wnp.Write(dY);
    }
}
