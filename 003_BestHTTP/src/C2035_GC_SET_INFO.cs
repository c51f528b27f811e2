/*
 * Maps message 2035/1018 to three fields after the header: a status short, an Int32 iconId and the
 * gangNotice string.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1018, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_SET_INFO : ProtocolBase
{
    public const int CmdKey = 20351018;
    public C2035_GC_SET_INFO()
    {
    }

    public Int16 status { get; set; }
    public Int32 iconId { get; set; }
    public string gangNotice { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read takes status, iconId and gangNotice in the same order Write emits them; the string
        // comes last, so nothing after it depends on its length.
        status = rnp.ReadShort();
        iconId = rnp.ReadInt();
        gangNotice = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1018);
        wnp.Write(status);
        wnp.Write(iconId);
        wnp.Write(gangNotice);
    }
}
