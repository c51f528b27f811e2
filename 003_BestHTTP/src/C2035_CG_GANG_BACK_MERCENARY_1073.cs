/*
 * Builds request 2035/1073 holding one int, index. Write emits header shorts 2035 and 1073
 * followed by the int, and Read steps over both header shorts before reading it.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2035/1073, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_CG_GANG_BACK_MERCENARY_1073 : ProtocolBase
{
    public C2035_CG_GANG_BACK_MERCENARY_1073()
    {
    }

    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1073);
        wnp.Write(index);
    }
}
