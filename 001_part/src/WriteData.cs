/*
 * Builds a byte packet by appending each value's BitConverter bytes to an ArrayList, and GetData
 * copies them out as a byte array. Strings are written as UTF-16 bytes followed by a two-byte
 * zero, the terminator that ReadData.ReadString stops at. Clear empties the list so the instance
 * can be reused.
 */
using System;
using System.Collections;
using System.Text;

[Serializable]
public class WriteData
{
    ArrayList buffer;

    public int PacketSize
    {
        get
        {
            // This counts bytes, because each list element is one boxed byte.
            return buffer.Count;
        }
    }

    public WriteData()
    {
        buffer = new ArrayList();
    }

    public void Write(byte val)
    {
        byte[] enBuffer = new byte[1];
        enBuffer[0] = val;
        buffer.AddRange(enBuffer);
    }

    public void Write(short val)
    {
        byte[] enBuffer = BitConverter.GetBytes(val);
        buffer.AddRange(enBuffer);
    }

    public void Write(int val)
    {
        byte[] enBuffer = BitConverter.GetBytes(val);
        buffer.AddRange(enBuffer);
    }

    public void Write(long val)
    {
        byte[] enBuffer = BitConverter.GetBytes(val);
        buffer.AddRange(enBuffer);
    }

    public void Write(float val)
    {
        byte[] enBuffer = BitConverter.GetBytes(val);
        buffer.AddRange(enBuffer);
    }

    public void Write(double val)
    {
        byte[] enBuffer = BitConverter.GetBytes(val);
        buffer.AddRange(enBuffer);
    }

    public void Write(string val)
    {
        byte[] enBuffer = Encoding.Unicode.GetBytes(val);
        buffer.AddRange(enBuffer);
        // Example: "AB" adds 4 bytes and then 2 zero bytes, 6 in all.
        Write((short)0);
    }

    public byte[] GetData()
    {
        // Each element is a byte, so ToArray with typeof(byte) yields a byte[] whose length is
        // PacketSize.
        return (byte[])buffer.ToArray(typeof(byte));
    }

    public void Clear()
    {
        buffer.Clear();
    }
}
