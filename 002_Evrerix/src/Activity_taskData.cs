/*
 * A table row of two ints; Read and Write take them in the same order, id and then outPutId.
 */
using System;

[Serializable]
public class Activity_taskData : DataBase
{
	public int id;
	public int outPutId;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		outPutId = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(outPutId);
	}

}
