/*
 * Converts one message of a status short followed by two integers, battle_id and win_camp. Read
 * and Write must keep this order, because the stream has no field markers.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1026, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_WIN : ProtocolBase
{
    /// <summary>
    /// Joins the two header codes: 2004 * 10000 + 1026 = 20041026.
    /// </summary>
    public const int CmdKey = 20041026;
    public C2004_GC_WIN()
    {
    }

    public Int16 status { get; set; }
    public Int32 battle_id { get; set; }
    public Int32 win_camp { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        battle_id = rnp.ReadInt();
        win_camp = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1026);
        wnp.Write(status);
        wnp.Write(battle_id);
        wnp.Write(win_camp);
    }
}
