/*
 * Carries message 2030/1001 with no payload. Read only consumes the two header shorts, and Write
 * only emits 2030 and then 1001.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2030/1001: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2030_GC_CITY_SHOP : ProtocolBase
{
    /// <summary>
    /// 2030 and 1001 joined as digits give 20301001.
    /// </summary>
    public const int CmdKey = 20301001;
    public C2030_GC_CITY_SHOP()
    {
    }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2030);
        wnp.Write((Int16)1001);
    }
}
