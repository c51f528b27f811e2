/*
 * A card table row whose Read and Write walk the same twelve fields in one fixed order, so the two
 * must change together. name looks up its stored key through LSTransfer.Get on first read and then
 * keeps the text.
 */
using System;

[Serializable]
public class CardData : DataBase
{
	public int id;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int card_type;
	public byte quality_level;
	public int star;
	public int item_id;
	public int background_image;
	public int max_count;
	public int provision;
	public int talent_skill;
	public string skills;
	public string attributes;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__name = rd.ReadString();
		card_type = rd.ReadInt();
		// quality_level is read as a single byte, unlike the ints around it, and Write puts it
		// back as a byte in the same place.
		quality_level = rd.ReadByte();
		star = rd.ReadInt();
		item_id = rd.ReadInt();
		background_image = rd.ReadInt();
		max_count = rd.ReadInt();
		provision = rd.ReadInt();
		talent_skill = rd.ReadInt();
		skills = rd.ReadString();
		attributes = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__name);
		wd.Write(card_type);
		wd.Write(quality_level);
		wd.Write(star);
		wd.Write(item_id);
		wd.Write(background_image);
		wd.Write(max_count);
		wd.Write(provision);
		wd.Write(talent_skill);
		wd.Write(skills);
		wd.Write(attributes);
	}

}
