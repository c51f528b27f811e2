/*
 * Carries one cross-server ranking row: player id, name, icon, integral, rank, server number and
 * server name, read and written in that one order with nothing between them.
 */
using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listCrossServerRanklist
{
    public Int64 playerId { get; set; }
    public string name { get; set; }
    public Int32 icon { get; set; }
    public Int32 integral { get; set; }
    public Int16 ranking { get; set; }
    public Int32 server { get; set; }
    public string serverName { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        playerId = rnp.ReadLong();
        name = rnp.ReadString();
        icon = rnp.ReadInt();
        integral = rnp.ReadInt();
        // ranking is 16-bit, unlike the 32-bit fields around it, so ReadShort here must match the
        // Int16 that Write puts out.
        ranking = rnp.ReadShort();
        server = rnp.ReadInt();
        serverName = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerId);
        wnp.Write(name);
        wnp.Write(icon);
        wnp.Write(integral);
        wnp.Write(ranking);
        wnp.Write(server);
        wnp.Write(serverName);
    }
}
