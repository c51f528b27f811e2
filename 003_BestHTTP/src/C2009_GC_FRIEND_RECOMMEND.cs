/*
 * Carries an Int16 status and a listFriend array named recommendFriendList. Write sends the header
 * shorts 2009 and 6079, status, the array length as an Int16 and then each element's own Write.
 * Read skips two shorts, reads status and the count, then creates that many listFriend objects and
 * has each read its own data from the same stream.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_RECOMMEND : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6079, Write's header pair.
    /// </summary>
    public const int CmdKey = 20096079;
    public C2009_GC_FRIEND_RECOMMEND()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public listFriend[] recommendFriendList
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        int recommendFriendList_length = (Int32)rnp.ReadShort();
        recommendFriendList = new listFriend[recommendFriendList_length];
        for(int i = 0;i < recommendFriendList_length;i++)
        {
             recommendFriendList[i] = new listFriend();
             recommendFriendList[i].Read(rnp);
        }
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6079);
            wnp.Write(status);

            // A null array goes out as count 0 and is rebuilt by Read as an empty array, not null.
            int recommendFriendList_length = recommendFriendList == null ? 0 : recommendFriendList.Length;
            wnp.Write((Int16)recommendFriendList_length) ;
            for(int i = 0; i < recommendFriendList_length;i++)
            {
                    recommendFriendList[i].Write(wnp);
            }
    }
}
