/*
 * Builds a request holding one Int32 guideId after its header. Like the other request classes, it
 * has no CmdKey.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2022/8020, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2022_CG_NEWGUID_SAVE_8020 : ProtocolBase
{
    public C2022_CG_NEWGUID_SAVE_8020()
    {
    }

    public Int32 guideId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The only field is read right after the header. An unset guideId is written as 0.
        guideId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2022);
        wnp.Write((Int16)8020);
        wnp.Write(guideId);
    }
}
