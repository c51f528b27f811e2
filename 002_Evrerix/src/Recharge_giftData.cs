/*
 * Holds one recharge gift row and carries it through DataBase's Read and Write, field by field in
 * one fixed order.
 */
using System;

[Serializable]
public class Recharge_giftData : DataBase
{
	public int id;
	public int bgName;
	public string font_site;
	public string giftDesc;
	public string giftInfo;
	public string giftName;
	public int goodsId;
	public string icon;
	public int panelType;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		bgName = rd.ReadInt();
		font_site = rd.ReadString();
		giftDesc = rd.ReadString();
		giftInfo = rd.ReadString();
		giftName = rd.ReadString();
		goodsId = rd.ReadInt();
		icon = rd.ReadString();
		panelType = rd.ReadInt();
	}

	/// <summary>
	/// Writes the fields in the same order Read reads them, so changing the order in only one of
	/// the two shifts every later field onto the wrong value.
	/// </summary>
	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(bgName);
		wd.Write(font_site);
		wd.Write(giftDesc);
		wd.Write(giftInfo);
		wd.Write(giftName);
		wd.Write(goodsId);
		wd.Write(icon);
		wd.Write(panelType);
	}

}
