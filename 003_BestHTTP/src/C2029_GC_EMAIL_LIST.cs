/*
 * Carries message 2029/8103: a list of listEmail entries with a short count in front. Read sizes
 * the array from the count and lets each new entry read its own bytes. Write sends the count and
 * then has each entry write itself.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2029/8103, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2029_GC_EMAIL_LIST : ProtocolBase
{
    /// <summary>
    /// 2029 and 8103 as digits make 20298103.
    /// </summary>
    public const int CmdKey = 20298103;
    public C2029_GC_EMAIL_LIST()
    {
    }

    public listEmail[] emailList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The count is a signed short, so it covers 0 to 32767 entries. A negative count makes the
        // array allocation throw an OverflowException.
        int emailList_length = rnp.ReadShort();
        emailList = new listEmail[emailList_length];
        for (int i = 0; i < emailList_length; i++)
        {
            emailList[i] = new listEmail();
            emailList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2029);
        wnp.Write((Int16)8103);
        // A null list goes out as count 0, which Read turns back into an empty array rather than
        // null.
        int emailList_length = emailList == null ? 0 : emailList.Length;
        wnp.Write((Int16)emailList_length);
        for (int i = 0; i < emailList_length; i++)
        {
            emailList[i].Write(wnp);
        }
    }
}
