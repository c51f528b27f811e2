/*
 * Carries two Int32 values, ration and then max_ration, after header 2001/117. Read and Write
 * handle them in that same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/117, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_UPDATE_RATION : ProtocolBase
{
    /// <summary>
    /// 2001 * 10000 + 117 = 20010117.
    /// </summary>
    public const int CmdKey = 20010117;
    public C2001_GC_UPDATE_RATION()
    {
    }

    public Int32 ration { get; set; }
    public Int32 max_ration { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Swapping these two reads without changing Write would put each value into the other
        // property.
        ration = rnp.ReadInt();
        max_ration = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)117);
        wnp.Write(ration);
        wnp.Write(max_ration);
    }
}
