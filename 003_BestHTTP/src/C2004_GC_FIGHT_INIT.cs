/*
 * Converts one message between the packet stream and its body: three integers, then a counted
 * array of listControlInit entries, each of which reads and writes its own part of the stream.
 * Read and Write share one field order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1001, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_FIGHT_INIT : ProtocolBase
{
    public const int CmdKey = 20041001;
    public C2004_GC_FIGHT_INIT()
    {
    }

    public Int32 fightType { get; set; }
    public Int32 mapId { get; set; }
    public Int32 mapModelId { get; set; }
    public listControlInit[] controlInitList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        fightType = rnp.ReadInt();
        mapId = rnp.ReadInt();
        mapModelId = rnp.ReadInt();
        // The count is a signed short. Zero leaves an empty array that is not null, and a negative
        // value makes the array allocation throw.
        int controlInitList_length = rnp.ReadShort();
        controlInitList = new listControlInit[controlInitList_length];
        for (int i = 0; i < controlInitList_length; i++)
        {
            controlInitList[i] = new listControlInit();
            controlInitList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1001);
        wnp.Write(fightType);
        wnp.Write(mapId);
        wnp.Write(mapModelId);
        // A null array goes out as a count of zero. A length above 32767 wraps when cast to Int16;
        // for example, 40000 becomes -25536.
        int controlInitList_length = controlInitList == null ? 0 : controlInitList.Length;
        wnp.Write((Int16)controlInitList_length);
        for (int i = 0; i < controlInitList_length; i++)
        {
            controlInitList[i].Write(wnp);
        }
    }
}
