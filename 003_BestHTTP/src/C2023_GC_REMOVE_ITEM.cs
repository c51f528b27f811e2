/*
 * Carries one Int32 itemId after the header, read and written at the same position.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2023/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2023_GC_REMOVE_ITEM : ProtocolBase
{
    /// <summary>
    /// 2023 * 10000 + 1005 = 20231005.
    /// </summary>
    public const int CmdKey = 20231005;
    public C2023_GC_REMOVE_ITEM()
    {
    }

    public Int32 itemId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // itemId is the only field. It defaults to 0 if it is not set before Write.
        itemId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2023);
        wnp.Write((Int16)1005);
        wnp.Write(itemId);
    }
}
