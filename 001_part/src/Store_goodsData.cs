/*
 * Holds a store goods record of nine ints, so each serialized record is exactly 36 bytes. Read and
 * Write walk the fields in the same order, with id last.
 */
using System;

[Serializable]
public class Store_goodsData : DataBase
{
	public int consumeId;
	public int limitLevel;
	public int outputId;
	public int storeType;
	public int goodsType;
	public int maxRankId;
	public int weight;
	public int limitVipLv;
	public int id;

	public override void Read(ReadData rd)
	{
		consumeId = rd.ReadInt();
		limitLevel = rd.ReadInt();
		outputId = rd.ReadInt();
		storeType = rd.ReadInt();
		goodsType = rd.ReadInt();
		maxRankId = rd.ReadInt();
		weight = rd.ReadInt();
		limitVipLv = rd.ReadInt();
		// After this read the cursor sits just past the record's 36th byte.
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(consumeId);
		wd.Write(limitLevel);
		wd.Write(outputId);
		wd.Write(storeType);
		wd.Write(goodsType);
		wd.Write(maxRankId);
		wd.Write(weight);
		wd.Write(limitVipLv);
		wd.Write(id);
	}

}
