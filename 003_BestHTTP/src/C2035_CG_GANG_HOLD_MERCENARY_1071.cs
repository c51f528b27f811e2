/*
 * Builds request 2035/1071 with two ints, index and cardModelId. Write emits header shorts 2035
 * and 1071 followed by the ints, and Read skips the header and takes the ints back in the same
 * order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2035/1071, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_CG_GANG_HOLD_MERCENARY_1071 : ProtocolBase
{
    public C2035_CG_GANG_HOLD_MERCENARY_1071()
    {
    }

    public Int32 index { get; set; }
    public Int32 cardModelId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Both fields are ints, so Read and Write must agree on index coming first or the values
        // trade places silently.
        index = rnp.ReadInt();
        cardModelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1071);
        wnp.Write(index);
        wnp.Write(cardModelId);
    }
}
