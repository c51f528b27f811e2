using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class ExploreList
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
        {
            rewardList[i].Write(wnp);
        }
    }
}
