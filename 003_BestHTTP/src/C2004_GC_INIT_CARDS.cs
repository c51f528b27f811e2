/*
 * Converts a message whose body is only a counted array of listFightCard entries. Each entry reads
 * and writes its own fields, and the count travels as a short ahead of them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1019, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_INIT_CARDS : ProtocolBase
{
    public const int CmdKey = 20041019;
    public C2004_GC_INIT_CARDS()
    {
    }

    public listFightCard[] fightCardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // A zero count gives an empty array, never null, and a negative short makes the allocation
        // throw.
        int fightCardList_length = rnp.ReadShort();
        fightCardList = new listFightCard[fightCardList_length];
        for (int i = 0; i < fightCardList_length; i++)
        {
            fightCardList[i] = new listFightCard();
            fightCardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1019);
        // A null array is sent as zero entries. Lengths over 32767 wrap in the Int16 cast below.
        int fightCardList_length = fightCardList == null ? 0 : fightCardList.Length;
        wnp.Write((Int16)fightCardList_length);
        for (int i = 0; i < fightCardList_length; i++)
        {
            fightCardList[i].Write(wnp);
        }
    }
}
