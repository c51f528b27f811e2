using System;

[Serializable]
public class CardData : DataBase
{
	public int id;
	public int card_type;
	public byte quality_level;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		card_type = rd.ReadInt();
		quality_level = rd.ReadByte();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(card_type);
		wd.Write(quality_level);
	}

}
