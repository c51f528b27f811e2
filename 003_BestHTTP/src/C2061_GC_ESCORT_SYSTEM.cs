/*
 * Reply 2061/1002 with three scalar fields and a list of listEscort entries. After the header,
 * Read fills the scalars, reads an Int16 count and lets each new entry read itself. Write emits
 * the same sequence, so the field order must stay identical in both methods.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2061/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2061_GC_ESCORT_SYSTEM : ProtocolBase
{
    public const int CmdKey = 20611002;
    public C2061_GC_ESCORT_SYSTEM()
    {
    }

    public Int32 times { get; set; }
    public Int32 freeTimes { get; set; }
    public Int64 cdTime { get; set; }
    public listEscort[] escortList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        times = rnp.ReadInt();
        freeTimes = rnp.ReadInt();
        cdTime = rnp.ReadLong();
        // The count arrives as an Int16 and is widened to int. A negative value makes the array
        // allocation throw, and zero gives an empty array.
        int escortList_length = rnp.ReadShort();
        escortList = new listEscort[escortList_length];
        for (int i = 0; i < escortList_length; i++)
        {
            escortList[i] = new listEscort();
            escortList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2061);
        wnp.Write((Int16)1002);
        wnp.Write(times);
        wnp.Write(freeTimes);
        wnp.Write(cdTime);
        // A null list goes out as a count of 0, so Read on the other side still allocates an
        // array.
        int escortList_length = escortList == null ? 0 : escortList.Length;
        wnp.Write((Int16)escortList_length);
        for (int i = 0; i < escortList_length; i++)
        {
            escortList[i].Write(wnp);
        }
    }
}
