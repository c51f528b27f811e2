/*
 * Builds request 2029/8104 carrying an emailId and an opType. Write emits header shorts 2029 and
 * 8104, then the long and then the int, and Read skips the header and takes them back in that
 * order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2029/8104, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2029_CG_EMAIL_DELETE_8104 : ProtocolBase
{
    public C2029_CG_EMAIL_DELETE_8104()
    {
    }

    public Int64 emailId { get; set; }
    public Int32 opType { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read and Write share one order, long before int. Changing either side alone shifts every
        // later byte.
        emailId = rnp.ReadLong();
        opType = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2029);
        wnp.Write((Int16)8104);
        wnp.Write(emailId);
        wnp.Write(opType);
    }
}
