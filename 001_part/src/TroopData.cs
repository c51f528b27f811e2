/*
 * Holds a troop record of twelve ints and five strings. skill_id, skill_code, effects and card_id
 * are kept as raw text, and __name is a localization key resolved by the name property. Read and
 * Write share one field order that ends with the key.
 */
using System;

[Serializable]
public class TroopData : DataBase
{
	public int troop_type;
	public int attack_delay;
	public int troop_attack_type;
	public string skill_id;
	public int broken;
	public int star;
	public int radius;
	public string skill_code;
	public int special;
	public int rotation;
	public int ai;
	public int food;
	public int id;
	public string effects;
	public string card_id;
	public int model_id;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }

	public override void Read(ReadData rd)
	{
		troop_type = rd.ReadInt();
		attack_delay = rd.ReadInt();
		troop_attack_type = rd.ReadInt();
		// skill_id is a string here, unlike the int skill ids in other records, so it is read with
		// ReadString.
		skill_id = rd.ReadString();
		broken = rd.ReadInt();
		star = rd.ReadInt();
		radius = rd.ReadInt();
		skill_code = rd.ReadString();
		special = rd.ReadInt();
		rotation = rd.ReadInt();
		ai = rd.ReadInt();
		food = rd.ReadInt();
		id = rd.ReadInt();
		effects = rd.ReadString();
		card_id = rd.ReadString();
		model_id = rd.ReadInt();
		// The key is last in the record, and name looks it up through LSTransfer only when first
		// read.
		__name = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(troop_type);
		wd.Write(attack_delay);
		wd.Write(troop_attack_type);
		wd.Write(skill_id);
		wd.Write(broken);
		wd.Write(star);
		wd.Write(radius);
		wd.Write(skill_code);
		wd.Write(special);
		wd.Write(rotation);
		wd.Write(ai);
		wd.Write(food);
		wd.Write(id);
		wd.Write(effects);
		wd.Write(card_id);
		wd.Write(model_id);
		wd.Write(__name);
	}

}
