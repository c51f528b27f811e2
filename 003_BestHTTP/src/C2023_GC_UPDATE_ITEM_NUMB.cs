/*
 * Carries an itemId and a numb, both Int32, in that order. Read and Write keep the order
 * identical.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2023/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2023_GC_UPDATE_ITEM_NUMB : ProtocolBase
{
    /// <summary>
    /// 2023 * 10000 + 1003 = 20231003.
    /// </summary>
    public const int CmdKey = 20231003;
    public C2023_GC_UPDATE_ITEM_NUMB()
    {
    }

    public Int32 itemId { get; set; }
    public Int32 numb { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // itemId must be read before numb, because the two ints are indistinguishable on the wire.
        itemId = rnp.ReadInt();
        numb = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2023);
        wnp.Write((Int16)1003);
        wnp.Write(itemId);
        wnp.Write(numb);
    }
}
