/*
 * Reply 2064/1008 carrying an Int16 status followed by two Int32 fields, modelId and num. Read and
 * Write keep that order after the two-value header, so a field added in one method must be added
 * at the same place in the other.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2064/1008, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2064_GC_LAW_COMPOSE : ProtocolBase
{
    /// <summary>
    /// Equals 2064 × 10000 + 1008, which joins the two header values.
    /// </summary>
    public const int CmdKey = 20641008;
    public C2064_GC_LAW_COMPOSE()
    {
    }

    public Int16 status { get; set; }
    public Int32 modelId { get; set; }
    public Int32 num { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        modelId = rnp.ReadInt();
        num = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2064);
        wnp.Write((Int16)1008);
        wnp.Write(status);
        wnp.Write(modelId);
        wnp.Write(num);
    }
}
