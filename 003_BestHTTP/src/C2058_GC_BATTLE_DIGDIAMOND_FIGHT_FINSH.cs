/*
 * Reply 2058/1005 carries damage as an Int64 followed by percentage as a Double; Read takes them
 * back in the order Write sends them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2058/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2058 * 10000 + 1005 = 20581005.
    /// </summary>
    public const int CmdKey = 20581005;
    public C2058_GC_BATTLE_DIGDIAMOND_FIGHT_FINSH()
    {
    }

    public Int64 damage { get; set; }
    public Double percentage { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // damage must be read before percentage, matching Write; reading them in the other order
        // would misread both values.
        damage = rnp.ReadLong();
        percentage = rnp.ReadDouble();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2058);
        wnp.Write((Int16)1005);
        wnp.Write(damage);
        wnp.Write(percentage);
    }
}
