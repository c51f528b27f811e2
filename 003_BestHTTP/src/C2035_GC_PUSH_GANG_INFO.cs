/*
 * Maps message 2035/1032, which has no status short, to five fields: iconId and gangLevel as
 * Int32, gangNum and gangMaxNum as Int16, then the gangNotice string.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1032, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_PUSH_GANG_INFO : ProtocolBase
{
    public const int CmdKey = 20351032;
    public C2035_GC_PUSH_GANG_INFO()
    {
    }

    public Int32 iconId { get; set; }
    public Int32 gangLevel { get; set; }
    public Int16 gangNum { get; set; }
    public Int16 gangMaxNum { get; set; }
    public string gangNotice { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Unlike 2035/1004 the body starts straight after the header with iconId, so reading a
        // status short first would misalign every later field.
        iconId = rnp.ReadInt();
        gangLevel = rnp.ReadInt();
        gangNum = rnp.ReadShort();
        gangMaxNum = rnp.ReadShort();
        gangNotice = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1032);
        wnp.Write(iconId);
        wnp.Write(gangLevel);
        wnp.Write(gangNum);
        wnp.Write(gangMaxNum);
        wnp.Write(gangNotice);
    }
}
