/*
 * Carries message 2030/1006 with nothing after the header. Read consumes only the two header
 * shorts, and Write only emits 2030 and 1006.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2030/1006: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2030_GC_CITY_SHOP_REFRESH : ProtocolBase
{
    /// <summary>
    /// 2030 and 1006 written side by side make 20301006.
    /// </summary>
    public const int CmdKey = 20301006;
    public C2030_GC_CITY_SHOP_REFRESH()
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
        wnp.Write((Int16)1006);
    }
}
