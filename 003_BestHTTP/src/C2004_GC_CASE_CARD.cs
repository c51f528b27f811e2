/*
 * Handles message 2004/1007, which has an Int16 status and an Int32 cardId. Both Read and Write
 * place them in that order after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1007, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_CASE_CARD : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1007 = 20041007.
    /// </summary>
    public const int CmdKey = 20041007;
    public C2004_GC_CASE_CARD()
    {
    }

    public Int16 status { get; set; }
    public Int32 cardId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // Unlike the 2004/1006 request, no dX or dY follow cardId.
        cardId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1007);
        wnp.Write(status);
        wnp.Write(cardId);
    }
}
