/*
 * Pairs an Int16 status with an Int32 id behind a header of 2004 and 1064. Read drops the two
 * header shorts and reads status and then id, the same order Write emits.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2004_GC_BUFF_USE : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1064, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20041064;
    public C2004_GC_BUFF_USE()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int32 id
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        id = rnp.ReadInt();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1064);
            wnp.Write(status);
            wnp.Write(id);
    }
}
