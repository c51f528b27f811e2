/*
 * Reply 2059/1006 carries status (Int16), boxId (Int32) and state (Byte) in that order; Read
 * mirrors Write's sequence exactly.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2059/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2059_GC_PYRAMID_CHEST : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2059 * 10000 + 1006 = 20591006.
    /// </summary>
    public const int CmdKey = 20591006;
    public C2059_GC_PYRAMID_CHEST()
    {
    }

    public Int16 status { get; set; }
    public Int32 boxId { get; set; }
    public Byte state { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The fields have no tags, so their order must match Write: status, then boxId, then
        // state.
        status = rnp.ReadShort();
        boxId = rnp.ReadInt();
        state = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2059);
        wnp.Write((Int16)1006);
        wnp.Write(status);
        wnp.Write(boxId);
        wnp.Write(state);
    }
}
