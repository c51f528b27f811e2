using Net.Package;
using System;

/// <summary>
/// The answer 3036/1062 to buying a siege's entry items: its status (the items come with the bag's update).
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_FIGHT_CONSUME_BUY : ProtocolBase
{
    public const int CmdKey = 30361062;
    public C3036_GC_FIGHT_CONSUME_BUY()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1062);
        wnp.Write(status);
    }
}
