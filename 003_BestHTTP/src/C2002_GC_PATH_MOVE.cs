/*
 * Encodes 2002/1008 as visualId followed by a counted list of listPath entries. The count goes out
 * as an Int16, and each entry serialises itself through its own Read and Write.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2002/1008, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2002_GC_PATH_MOVE : ProtocolBase
{
    /// <summary>
    /// 2002 * 10000 + 1008 = 20021008.
    /// </summary>
    public const int CmdKey = 20021008;
    public C2002_GC_PATH_MOVE()
    {
    }

    public Int32 visualId { get; set; }
    public listPath[] pathList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        visualId = rnp.ReadInt();
        // The count comes from a signed Int16, so it reaches at most 32767, and zero gives an
        // empty array.
        int pathList_length = rnp.ReadShort();
        pathList = new listPath[pathList_length];
        for (int i = 0; i < pathList_length; i++)
        {
            pathList[i] = new listPath();
            pathList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2002);
        wnp.Write((Int16)1008);
        wnp.Write(visualId);
        // A null list is written as count 0, so the reader gets back an empty array.
        int pathList_length = pathList == null ? 0 : pathList.Length;
        wnp.Write((Int16)pathList_length);
        for (int i = 0; i < pathList_length; i++)
        {
            pathList[i].Write(wnp);
        }
    }
}
