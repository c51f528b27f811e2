/*
 * Message 2008/6022 holds status, a one-byte equipType and a counted array of listStrategos, read
 * and written in that order after the 2008/6022 header pair.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2008/6022, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_GC_STRATEGOS_EQUIP_UNINSTALL : ProtocolBase
{
    /// <summary>
    /// Equals 2008 * 10000 + 6022.
    /// </summary>
    public const int CmdKey = 20086022;
    public C2008_GC_STRATEGOS_EQUIP_UNINSTALL()
    {
    }

    public Int16 status { get; set; }
    public Byte equipType { get; set; }
    public listStrategos[] strategosList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        equipType = rnp.ReadByte();
        // A negative count makes the allocation throw. A count of 0 gives an empty array and no
        // entry reads.
        int strategosList_length = rnp.ReadShort();
        strategosList = new listStrategos[strategosList_length];
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i] = new listStrategos();
            strategosList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6022);
        wnp.Write(status);
        wnp.Write(equipType);
        // Write calls each slot's own Write, so every slot in the array needs an entry.
        int strategosList_length = strategosList == null ? 0 : strategosList.Length;
        wnp.Write((Int16)strategosList_length);
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i].Write(wnp);
        }
    }
}
