/*
 * Moves a status short and a msg string between the stream and the object. How the string is
 * encoded on the wire is decided by ReadNetPacket.ReadString and the matching WriteNetPacket.Write
 * overload.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1051, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_SEND_MESSAGE : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1051, built from the two header codes that Write sends.
    /// </summary>
    public const int CmdKey = 20041051;
    public C2004_GC_SEND_MESSAGE()
    {
    }

    public Int16 status { get; set; }
    public string msg { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        msg = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1051);
        wnp.Write(status);
        wnp.Write(msg);
    }
}
