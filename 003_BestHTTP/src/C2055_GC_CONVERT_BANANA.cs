/*
 * Reply 2055/1004 carries a status short followed by a list of listOutput entries, each handled by
 * its own Read or Write; Read walks the same order Write produces.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2055/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2055_GC_CONVERT_BANANA : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2055 * 10000 + 1004 = 20551004.
    /// </summary>
    public const int CmdKey = 20551004;
    public C2055_GC_CONVERT_BANANA()
    {
    }

    public Int16 status { get; set; }
    public listOutput[] outputList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The count follows status; a negative value makes the array allocation throw.
        int outputList_length = rnp.ReadShort();
        outputList = new listOutput[outputList_length];
        for (int i = 0; i < outputList_length; i++)
        {
            outputList[i] = new listOutput();
            outputList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2055);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        // A null list goes out as count 0; every element that is present must be non-null, since
        // Write is called on each one.
        int outputList_length = outputList == null ? 0 : outputList.Length;
        wnp.Write((Int16)outputList_length);
        for (int i = 0; i < outputList_length; i++)
        {
            outputList[i].Write(wnp);
        }
    }
}
