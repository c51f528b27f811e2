/*
 * Reply 2067/1002 whose body is a counted list of listFuBen entries. Read takes an Int16 count and
 * lets each new entry read itself. Write sends the count and then each entry in array order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2067/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2067_GC_GET_FUBEN_INFO : ProtocolBase
{
    /// <summary>
    /// Equals 2067 × 10000 + 1002.
    /// </summary>
    public const int CmdKey = 20671002;
    public C2067_GC_GET_FUBEN_INFO()
    {
    }

    public listFuBen[] fuBenList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The count is widened from Int16. Zero gives an empty array, and a negative value makes
        // the allocation throw.
        int fuBenList_length = rnp.ReadShort();
        fuBenList = new listFuBen[fuBenList_length];
        for (int i = 0; i < fuBenList_length; i++)
        {
            fuBenList[i] = new listFuBen();
            fuBenList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2067);
        wnp.Write((Int16)1002);
        // A null fuBenList goes out as a count of 0. More than 32767 entries would not fit the
        // Int16 count.
        int fuBenList_length = fuBenList == null ? 0 : fuBenList.Length;
        wnp.Write((Int16)fuBenList_length);
        for (int i = 0; i < fuBenList_length; i++)
        {
            fuBenList[i].Write(wnp);
        }
    }
}
