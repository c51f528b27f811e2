/*
 * Carries message 2029/8105 with a short status, a long emailId and an int opType. Read consumes
 * the two header shorts and then the fields, and Write emits 2029, 8105 and the same fields in the
 * same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2029/8105, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2029_GC_EMAIL_DELETE : ProtocolBase
{
    /// <summary>
    /// Header values joined: 2029 and 8105 give 20298105.
    /// </summary>
    public const int CmdKey = 20298105;
    public C2029_GC_EMAIL_DELETE()
    {
    }

    public Int16 status { get; set; }
    public Int64 emailId { get; set; }
    public Int32 opType { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The field order status, emailId, opType must match Write exactly, since nothing on the
        // wire marks where one field ends.
        status = rnp.ReadShort();
        emailId = rnp.ReadLong();
        opType = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2029);
        wnp.Write((Int16)8105);
        wnp.Write(status);
        wnp.Write(emailId);
        wnp.Write(opType);
    }
}
