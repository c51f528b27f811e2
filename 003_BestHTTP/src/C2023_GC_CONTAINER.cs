/*
 * Reads and writes a short-counted array of listItem entries, each handling its own bytes. The
 * 2023/1004 message uses this same layout.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2023/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2023_GC_CONTAINER : ProtocolBase
{
    /// <summary>
    /// 2023 * 10000 + 1002 = 20231002.
    /// </summary>
    public const int CmdKey = 20231002;
    public C2023_GC_CONTAINER()
    {
    }

    public listItem[] itemList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The short count sets the array size. A value of 0 gives an empty array, and a negative
        // value throws OverflowException at allocation.
        int itemList_length = rnp.ReadShort();
        itemList = new listItem[itemList_length];
        for (int i = 0; i < itemList_length; i++)
        {
            // Each element is created here because a new array holds only nulls.
            itemList[i] = new listItem();
            itemList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2023);
        wnp.Write((Int16)1002);
        // Null is sent as count 0, so an unset message writes just the header and a zero count.
        int itemList_length = itemList == null ? 0 : itemList.Length;
        wnp.Write((Int16)itemList_length);
        for (int i = 0; i < itemList_length; i++)
        {
            itemList[i].Write(wnp);
        }
    }
}
