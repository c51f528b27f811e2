/*
 * Handles message 2004/1002, which has an Int64 playerId followed by three Int32 fields: campId,
 * controlId and vidiconId. Read and Write handle them in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_ADD_CONTROL : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1002 = 20041002.
    /// </summary>
    public const int CmdKey = 20041002;
    public C2004_GC_ADD_CONTROL()
    {
    }

    public Int64 playerId { get; set; }
    public Int32 campId { get; set; }
    public Int32 controlId { get; set; }
    public Int32 vidiconId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // playerId is the only 64-bit field here and must be read with ReadLong, ahead of the
        // Int32 fields.
        playerId = rnp.ReadLong();
        campId = rnp.ReadInt();
        controlId = rnp.ReadInt();
        vidiconId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1002);
        wnp.Write(playerId);
        wnp.Write(campId);
        wnp.Write(controlId);
        wnp.Write(vidiconId);
    }
}
