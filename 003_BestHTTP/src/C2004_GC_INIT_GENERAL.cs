/*
 * Converts one message made of a generalId integer followed by a counted array of listFightGeneral
 * entries. Read fills both after the two header shorts, and Write sends them in the same order,
 * with the array count as a short.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1021, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_INIT_GENERAL : ProtocolBase
{
    public const int CmdKey = 20041021;
    public C2004_GC_INIT_GENERAL()
    {
    }

    public Int32 generalId { get; set; }
    public listFightGeneral[] fightGeneralList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        generalId = rnp.ReadInt();
        // Zero gives an empty array that is not null. A negative short makes the array allocation
        // throw.
        int fightGeneralList_length = rnp.ReadShort();
        fightGeneralList = new listFightGeneral[fightGeneralList_length];
        for (int i = 0; i < fightGeneralList_length; i++)
        {
            fightGeneralList[i] = new listFightGeneral();
            fightGeneralList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1021);
        wnp.Write(generalId);
        // Null goes out as a count of zero. A length such as 40000 would wrap to -25536 in the
        // Int16 cast.
        int fightGeneralList_length = fightGeneralList == null ? 0 : fightGeneralList.Length;
        wnp.Write((Int16)fightGeneralList_length);
        for (int i = 0; i < fightGeneralList_length; i++)
        {
            fightGeneralList[i].Write(wnp);
        }
    }
}
