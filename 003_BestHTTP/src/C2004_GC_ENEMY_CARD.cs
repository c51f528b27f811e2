/*
 * Carries the enemy's played card, 2004/1041, which EnemyActionVO.SetData turns into a CardVO
 * whose fixed data is looked up by cardModelId. Read consumes the module and code shorts first,
 * then takes status, cardModelId and cardQuality in the order Write emits them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1041, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_ENEMY_CARD : ProtocolBase
{
    /// <summary>
    /// Key is 2004 * 10000 + 1041.
    /// </summary>
    public const int CmdKey = 20041041;
    public C2004_GC_ENEMY_CARD()
    {
    }

    public Int16 status { get; set; }

    public Int32 cardModelId { get; set; }

    public byte cardQuality { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        cardModelId = rnp.ReadInt();
        cardQuality = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1041);
        wnp.Write(status);
        wnp.Write(cardModelId);
        wnp.Write(cardQuality);
    }
}
