/*
 * Builds request 2026/8032 holding one string, setting. Write sends header shorts 2026 and 8032
 * followed by the string, and Read consumes the two header shorts before taking the string back
 * out.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2026/8032, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2026_CG_SETTING_OPTION_8032 : ProtocolBase
{
    public C2026_CG_SETTING_OPTION_8032()
    {
    }

    public string setting { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        setting = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2026);
        wnp.Write((Int16)8032);
        wnp.Write(setting);
    }
}
