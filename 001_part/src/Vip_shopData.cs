/*
 * Holds seven ints as a fixed 28-byte record. Read and Write take rule_id first and consume_id
 * last, so their orders must stay matched.
 */
using System;

[Serializable]
public class Vip_shopData : DataBase
{
	public int rule_id;
	public int weight;
	public int max_rank_id;
	public int id;
	public int output_id;
	public int limit_level;
	public int consume_id;

	public override void Read(ReadData rd)
	{
		rule_id = rd.ReadInt();
		weight = rd.ReadInt();
		max_rank_id = rd.ReadInt();
		id = rd.ReadInt();
		output_id = rd.ReadInt();
		limit_level = rd.ReadInt();
		consume_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(rule_id);
		wd.Write(weight);
		wd.Write(max_rank_id);
		wd.Write(id);
		wd.Write(output_id);
		wd.Write(limit_level);
		wd.Write(consume_id);
	}

}
