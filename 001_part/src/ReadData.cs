/*
 * Walks a byte array given to SetBuffer with a cursor, begin, which each Read method advances by
 * the width of its value before decoding it with BitConverter. CanRead reports whether bytes
 * remain. Strings are read as two-byte chars up to a zero char, the form WriteData.Write(string)
 * emits. Clean or SetBuffer(null) drops the buffer and resets both counters.
 */
using System;
using System.Text;
using System.Net.Sockets;

[Serializable]
public class ReadData
{
    byte[] buffer;

    int begin;

    int packetSize;

    public bool CanRead()
    {
        return packetSize > begin;
    }

    public int PacketSize
    {
        get
        {
            return packetSize;
        }
    }

    public ReadData()
    {
        begin = 0;
    }


    public byte ReadByte()
    {
        // The cursor moves first, so the value sits at begin - 1, and a read past the end still
        // advances begin.
        begin += 1;
        return buffer[begin - 1];
    }

    public short ReadShort()
    {
        begin += 2;
        return BitConverter.ToInt16(buffer, begin - 2);
    }

    public int ReadInt()
    {
        begin += 4;
        return BitConverter.ToInt32(buffer, begin - 4);
    }

    public long ReadLong()
    {
        begin += 8;
        return BitConverter.ToInt64(buffer, begin - 8);
    }

    public float ReadFloat()
    {
        begin += 4;
        return BitConverter.ToSingle(buffer, begin - 4);
    }

    public double ReadDouble()
    {
        begin += 8;
        return BitConverter.ToDouble(buffer, begin - 8);
    }

    public char ReadChar()
    {
        begin += 2;
        return BitConverter.ToChar(buffer, begin - 2);
    }

    /// <summary>
    /// Example: a two-char string and its two-byte terminator move begin by 6, and an empty string
    /// uses only the terminator's 2 bytes.
    /// </summary>
    public string ReadString()
    {
        StringBuilder sb = new StringBuilder();
        char c = ReadChar();
        while (c != '\0')
        {
            sb.Append(c);
            c = ReadChar();
        }
        return sb.ToString();
    }
    

    public void SetBuffer(byte[] bytes)
    {
        if (bytes == null)
        {
            Clean();
            return;
        }

        buffer = bytes;
        // packetSize is the whole array length, so CanRead stays true until every byte is
        // consumed.
        packetSize = bytes.Length;
        begin = 0;
    }
    public void Clean()
    {
        buffer = null;
        packetSize = 0;
        begin = 0;
    }
}
