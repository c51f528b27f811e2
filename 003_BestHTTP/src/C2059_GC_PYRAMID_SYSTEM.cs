/*
 * Reply 2059/1002 carries two lists one after the other: an Int16 count and listPyramid entries,
 * then an Int16 count and listPyramidChest entries. Each entry serialises itself, and Read walks
 * the same sequence Write produces.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2059/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2059_GC_PYRAMID_SYSTEM : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2059 * 10000 + 1002 = 20591002.
    /// </summary>
    public const int CmdKey = 20591002;
    public C2059_GC_PYRAMID_SYSTEM()
    {
    }

    public listPyramid[] pyramidList { get; set; }
    public listPyramidChest[] chestList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // A negative count makes the array allocation throw.
        int pyramidList_length = rnp.ReadShort();
        pyramidList = new listPyramid[pyramidList_length];
        for (int i = 0; i < pyramidList_length; i++)
        {
            pyramidList[i] = new listPyramid();
            pyramidList[i].Read(rnp);
        }
        // The second count is found only after every pyramid entry is read, so each
        // listPyramid.Read must consume exactly what its Write emitted, or this count is read from
        // the wrong place.
        int chestList_length = rnp.ReadShort();
        chestList = new listPyramidChest[chestList_length];
        for (int i = 0; i < chestList_length; i++)
        {
            chestList[i] = new listPyramidChest();
            chestList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2059);
        wnp.Write((Int16)1002);
        // A null list is written as count 0; the same holds for chestList below.
        int pyramidList_length = pyramidList == null ? 0 : pyramidList.Length;
        wnp.Write((Int16)pyramidList_length);
        for (int i = 0; i < pyramidList_length; i++)
        {
            pyramidList[i].Write(wnp);
        }
        int chestList_length = chestList == null ? 0 : chestList.Length;
        wnp.Write((Int16)chestList_length);
        for (int i = 0; i < chestList_length; i++)
        {
            chestList[i].Write(wnp);
        }
    }
}
