using Net.Package;
using System;

/// <summary>
/// The answer 2001/154 to asking for the stamina's countdown: the seconds until the next point of stamina comes back.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_GET_RATION_CD : ProtocolBase
{
    public const int CmdKey = 20010154;
    public C2001_GC_GET_RATION_CD()
    {
    }

    public Int32 cdTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cdTime = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)154);
        wnp.Write(cdTime);
    }
}
