/*
 * Builds request 2026/8034 holding the string cdkey. Write emits header shorts 2026 and 8034 and
 * then the string, and Read steps over both header shorts before reading the string back.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2026/8034, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2026_CG_CDKEY_8034 : ProtocolBase
{
    public C2026_CG_CDKEY_8034()
    {
    }

    public string cdkey { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cdkey = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2026);
        wnp.Write((Int16)8034);
        wnp.Write(cdkey);
    }
}
