/*
 * Reply 2064/1002 whose body is only a counted list of listLaw entries. Read reads the Int16 count
 * and lets each new entry read itself. Write emits the count and has each entry write itself.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2064/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2064_GC_LAW_SYSTEM : ProtocolBase
{
    /// <summary>
    /// Equals 2064 × 10000 + 1002.
    /// </summary>
    public const int CmdKey = 20641002;
    public C2064_GC_LAW_SYSTEM()
    {
    }

    public listLaw[] lawList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Widened from Int16, so a negative count makes the allocation throw.
        int lawList_length = rnp.ReadShort();
        lawList = new listLaw[lawList_length];
        for (int i = 0; i < lawList_length; i++)
        {
            lawList[i] = new listLaw();
            lawList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2064);
        wnp.Write((Int16)1002);
        // A null lawList goes out as a count of 0, so the reader gets an empty array.
        int lawList_length = lawList == null ? 0 : lawList.Length;
        wnp.Write((Int16)lawList_length);
        for (int i = 0; i < lawList_length; i++)
        {
            lawList[i].Write(wnp);
        }
    }
}
