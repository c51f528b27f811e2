/*
 * Base for table records; Read and Write do nothing unless overridden.
 */
using System;


[Serializable]
public class DataBase
{
    public virtual void Read(ReadData rd) { }
    public virtual void Write(WriteData wd) { }
}
