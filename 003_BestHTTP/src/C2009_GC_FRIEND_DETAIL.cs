/*
 * Message 2009/6120 holds a status short, an Int64 playerId and a short-counted array of
 * listStrategos. Read consumes them in that order and rebuilds the array entry by entry. Write
 * emits the same sequence and sends null as a count of 0.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2009/6120, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_DETAIL : ProtocolBase
{
    public const int CmdKey = 20096120;
    public C2009_GC_FRIEND_DETAIL()
    {
    }

    public Int16 status { get; set; }
    public Int64 playerId { get; set; }
    public listStrategos[] strategosList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The id sits between status and the count, so both sides must keep it there.
        playerId = rnp.ReadLong();
        int strategosList_length = rnp.ReadShort();
        strategosList = new listStrategos[strategosList_length];
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i] = new listStrategos();
            strategosList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2009);
        wnp.Write((Int16)6120);
        wnp.Write(status);
        wnp.Write(playerId);
        // An array longer than 32767 entries does not fit the 16-bit count.
        int strategosList_length = strategosList == null ? 0 : strategosList.Length;
        wnp.Write((Int16)strategosList_length);
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i].Write(wnp);
        }
    }
}
