/*
 * A card_star_level row. Read and Write take id, attributes, card_model_id, grade, quality and
 * star in that order, and CardStarQualityManager parses these rows into StarQualityVO.
 */
using System;

[Serializable]
public class Card_star_levelData : DataBase
{
	public int id;
	public string attributes;
	public int card_model_id;
	public int grade;
	public int quality;
	public int star;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		attributes = rd.ReadString();
		card_model_id = rd.ReadInt();
		grade = rd.ReadInt();
		quality = rd.ReadInt();
		star = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(attributes);
		wd.Write(card_model_id);
		wd.Write(grade);
		wd.Write(quality);
		wd.Write(star);
	}

}
