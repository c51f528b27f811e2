/*
 * Round-trips one Int16 status behind a two-short header: Write puts 2004 and 1058 first, and Read
 * discards the first two shorts it meets before reading status.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2004_GC_BATTLE_ING_ABNORMAL : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1058, matching the header that Write emits.
    /// </summary>
    public const int CmdKey = 20041058;
    public C2004_GC_BATTLE_ING_ABNORMAL()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1058);
            wnp.Write(status);
    }
}
