/*
 * Message 2008/6024 has a body that starts with an Int32 exp, then the status short, a one-byte
 * equipType and a counted array of listStrategos. Unlike the other 2008 replies that carry a
 * status, exp comes before status here, so both methods must keep that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2008/6024, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_GC_EQUIP_ADVANCED : ProtocolBase
{
    public const int CmdKey = 20086024;
    public C2008_GC_EQUIP_ADVANCED()
    {
    }

    public Int32 exp { get; set; }

    public Int16 status { get; set; }
    public Byte equipType { get; set; }
    public listStrategos[] strategosList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        exp = rnp.ReadInt();
        status = rnp.ReadShort();
        equipType = rnp.ReadByte();
        // The count is read only after exp, status and equipType have been consumed. Each
        // listStrategos then reads its own fields.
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
        wnp.Write((Int16)6024);
        wnp.Write(exp);
        wnp.Write(status);
        wnp.Write(equipType);
        // A null array goes out as a count of 0.
        int strategosList_length = strategosList == null ? 0 : strategosList.Length;
        wnp.Write((Int16)strategosList_length);
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i].Write(wnp);
        }
    }
}
