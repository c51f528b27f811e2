/*
 * Message 3036/1009 holds a city id (Int32), a times count (Int16) and a list of listCitySweep
 * entries, each of which reads and writes itself. The list goes on the wire as an Int16 count
 * followed by the entries.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_CITY_SWEEP : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1009 = 30361009.
    /// </summary>
    public const int CmdKey = 30361009;
    public C3036_GC_CITY_SWEEP()
    {
    }

    public Int32 city { get; set; }
    /// <summary>
    /// This field is an Int16 here, while the 1008 request sends its times field as an Int32.
    /// </summary>
    public Int16 times { get; set; }
    public listCitySweep[] citySweepList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        city = rnp.ReadInt();
        times = rnp.ReadShort();
        // Read builds a fresh array of exactly the received count and hands the same reader to
        // each entry, so the entries consume their bytes one after another. A negative count makes
        // the array allocation throw.
        int citySweepList_length = rnp.ReadShort();
        citySweepList = new listCitySweep[citySweepList_length];
        for (int i = 0; i < citySweepList_length; i++)
        {
            citySweepList[i] = new listCitySweep();
            citySweepList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1009);
        wnp.Write(city);
        wnp.Write(times);
        // A null array is sent as an empty list. The count is cast to Int16, so more than 32767
        // entries would not round-trip. Every element must be non-null, because Write is called on
        // each one.
        int citySweepList_length = citySweepList == null ? 0 : citySweepList.Length;
        wnp.Write((Int16)citySweepList_length);
        for (int i = 0; i < citySweepList_length; i++)
        {
            citySweepList[i].Write(wnp);
        }
    }
}
