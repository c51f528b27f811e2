using Net.Package;
using System;
using System.Collections.Generic;

/// <summary>
/// A record of the messages: one sweep and its rewards. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listSweep
{
    public RewardList[] rewardList { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        int rewardList_length = rnp.ReadShort();
        rewardList = new RewardList[rewardList_length];
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i] = new RewardList();
            rewardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        int rewardList_length = rewardList == null ? 0 : rewardList.Length;
        wnp.Write((Int16)rewardList_length);
        for (int i = 0; i < rewardList_length; i++)
            rewardList[i].Write(wnp);
    }
}
