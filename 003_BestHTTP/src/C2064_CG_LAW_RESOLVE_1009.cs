/*
 * Request 2064/1009 whose whole body is the stone list. Each listStone entry reads or writes its
 * own part of the packet.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2064/1009, then its fields; the stones go as a count, then each stone.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2064_CG_LAW_RESOLVE_1009 : ProtocolBase
{
    public C2064_CG_LAW_RESOLVE_1009()
    {
    }

    public listStone[] stoneList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The Int16 count sizes the array. Zero gives an empty array, and a negative count makes
        // the allocation throw.
        stoneList = new listStone[rnp.ReadShort()];
        for (int i = 0; i < stoneList.Length; i++)
        {
            stoneList[i] = new listStone();
            stoneList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2064);
        wnp.Write((Int16)1009);
        // stoneList must be non-null before Write is called, because a null list throws here
        // instead of being sent as a count of 0.
        wnp.Write((Int16)stoneList.Length);
        foreach (listStone stone in stoneList)
            stone.Write(wnp);
    }
}
