/*
 * Carries message 2029/8101 with one int, num. Read consumes the two header shorts before the int,
 * and Write emits 2029, 8101 and num in that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2029/8101, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2029_GC_EMAIL_NUM : ProtocolBase
{
    /// <summary>
    /// The header pair as digits: 2029 followed by 8101 is 20298101.
    /// </summary>
    public const int CmdKey = 20298101;
    public C2029_GC_EMAIL_NUM()
    {
    }

    public Int32 num { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        num = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2029);
        wnp.Write((Int16)8101);
        wnp.Write(num);
    }
}
