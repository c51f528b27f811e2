using Net.Package;
using System;

/// <summary>
/// A record of the messages: a mail, its id, title, text, sender, sending time, state (0 new, 1 read), the days
/// it is kept and its goods. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listEmail
{
    public Int64 emailId { get; set; }
    public string title { get; set; }
    public string content { get; set; }
    public string addresser { get; set; }
    public Int64 sendTime { get; set; }
    public Byte state { get; set; }
    public Int32 remainDay { get; set; }
    public listItemModelId[] goodsList { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        emailId = rnp.ReadLong();
        title = rnp.ReadString();
        content = rnp.ReadString();
        addresser = rnp.ReadString();
        sendTime = rnp.ReadLong();
        state = rnp.ReadByte();
        remainDay = rnp.ReadInt();
        int goodsList_length = rnp.ReadShort();
        goodsList = new listItemModelId[goodsList_length];
        for (int i = 0; i < goodsList_length; i++)
        {
            goodsList[i] = new listItemModelId();
            goodsList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(emailId);
        wnp.Write(title);
        wnp.Write(content);
        wnp.Write(addresser);
        wnp.Write(sendTime);
        wnp.Write(state);
        wnp.Write(remainDay);
        int goodsList_length = goodsList == null ? 0 : goodsList.Length;
        wnp.Write((Int16)goodsList_length);
        for (int i = 0; i < goodsList_length; i++)
        {
            goodsList[i].Write(wnp);
        }
    }
}
