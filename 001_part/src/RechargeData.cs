/*
 * Holds one recharge record of 21 fields: mostly ints, plus the strings product and currency and
 * two localization keys, __info and __name. Read and Write visit the fields in the same order, so
 * adding or moving a field needs the same change in both. The info and name properties resolve
 * their keys through LSTransfer on the first get and cache the result.
 */
using System;

[Serializable]
public class RechargeData : DataBase
{
	public int vipValue;
	public int id;
	public int icon;
	public int preId;
	public string product;
	public int buyRewardId;
	public int vipLevel;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int addDiamond;
	public int type;
	public int isShow;
	public string currency;
	public int buyCount;
	public int rechargeRatio;
	public int platform;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int currencyType;
	public int rechargeType;
	public int giftId;
	public int validDay;
	public int nextId;

	public override void Read(ReadData rd)
	{
		// Seventeen ints take 68 bytes, and each of the four strings adds two bytes per char plus
		// a two-byte terminator.
		vipValue = rd.ReadInt();
		id = rd.ReadInt();
		icon = rd.ReadInt();
		preId = rd.ReadInt();
		product = rd.ReadString();
		buyRewardId = rd.ReadInt();
		vipLevel = rd.ReadInt();
		__info = rd.ReadString();
		addDiamond = rd.ReadInt();
		type = rd.ReadInt();
		isShow = rd.ReadInt();
		currency = rd.ReadString();
		buyCount = rd.ReadInt();
		rechargeRatio = rd.ReadInt();
		platform = rd.ReadInt();
		__name = rd.ReadString();
		currencyType = rd.ReadInt();
		rechargeType = rd.ReadInt();
		giftId = rd.ReadInt();
		validDay = rd.ReadInt();
		nextId = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(vipValue);
		wd.Write(id);
		wd.Write(icon);
		wd.Write(preId);
		wd.Write(product);
		wd.Write(buyRewardId);
		wd.Write(vipLevel);
		// The key is written, so a value set through info is not serialized.
		wd.Write(__info);
		wd.Write(addDiamond);
		wd.Write(type);
		wd.Write(isShow);
		wd.Write(currency);
		wd.Write(buyCount);
		wd.Write(rechargeRatio);
		wd.Write(platform);
		wd.Write(__name);
		wd.Write(currencyType);
		wd.Write(rechargeType);
		wd.Write(giftId);
		wd.Write(validDay);
		wd.Write(nextId);
	}

}
