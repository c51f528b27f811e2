/*
 * Holds status, id, modelId, an icon string and the Single values x and y. Write sends the header
 * shorts 2004 and 1062 and then the fields, and Read skips two shorts and reads the fields back in
 * that order.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2004_GC_BUFF : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1062, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20041062;
    public C2004_GC_BUFF()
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
    public Int32 modelId
    {
        get;set;
    }   
    public string icon
    {
        get;set;
    }   
    public Single x
    {
        get;set;
    }   
    public Single y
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
        modelId = rnp.ReadInt();
        // The string sits between the Int32 and Single fields, so ReadString must consume exactly
        // what Write(icon) produced, or x and y are read from the wrong place.
        icon = rnp.ReadString();
        x = rnp.ReadFloat();
        y = rnp.ReadFloat();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1062);
            wnp.Write(status);
            wnp.Write(id);
            wnp.Write(modelId);
            wnp.Write(icon);
            wnp.Write(x);
            wnp.Write(y);
    }
}
