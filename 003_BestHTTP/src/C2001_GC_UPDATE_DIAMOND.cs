/*
 * Carries one Int32 diamond value after the 2001/112 header. Read skips the two header values and
 * fills diamond, and Write emits the header and then diamond in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/112, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_UPDATE_DIAMOND : ProtocolBase
{
    /// <summary>
    /// 2001 * 10000 + 112 = 20010112.
    /// </summary>
    public const int CmdKey = 20010112;
    public C2001_GC_UPDATE_DIAMOND()
    {
    }

    public Int32 diamond { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Must come after the two header reads, in the position where Write puts it.
        diamond = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)112);
        wnp.Write(diamond);
    }
}
