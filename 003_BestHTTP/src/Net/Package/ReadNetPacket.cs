/*
 * Turns one message's byte array into values by a forward-only cursor. Each number's bytes are
 * taken in turn and reversed on little-endian hosts, so BitConverter reads them big-endian.
 * Strings are read as an Int16 byte count plus UTF-8 bytes. PeekKey uses its own reader, so the
 * caller's cursor stays put.
 */
using System;
using System.Text;

namespace Net.Package
{
    /// <summary>
    /// Reads the wire form that WriteNetPacket writes, from the start of one message; reading past its end throws.
    /// </summary>
    public class ReadNetPacket
    {
        readonly byte[] data;
        int position;

        public ReadNetPacket(byte[] data)
        {
            this.data = data;
        }

        public int Remaining
        {
            get { return data.Length - position; }
        }

        /// <summary>
        /// Bounds check before copying: the cursor moves only on success. For example, the bytes
        /// 0x0B 0xDC become DC 0B after reversal, and ToInt16 reads that as 3036.
        /// </summary>
        byte[] Take(int count)
        {
            if (position + count > data.Length)
                throw new IndexOutOfRangeException("read past the end of the message");
            byte[] bytes = new byte[count];
            Array.Copy(data, position, bytes, 0, count);
            position += count;
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        public byte ReadByte() { return Take(1)[0]; }
        public bool ReadBool() { return ReadByte() != 0; }
        public short ReadShort() { return BitConverter.ToInt16(Take(2), 0); }
        public int ReadInt() { return BitConverter.ToInt32(Take(4), 0); }
        public long ReadLong() { return BitConverter.ToInt64(Take(8), 0); }
        public float ReadFloat() { return BitConverter.ToSingle(Take(4), 0); }
        public double ReadDouble() { return BitConverter.ToDouble(Take(8), 0); }

        public string ReadString()
        {
            // String bytes are decoded in place without reversal, since UTF-8 has no byte order; a
            // negative count or one running past the data throws before the cursor moves past the
            // text.
            int length = ReadShort();
            if (length < 0 || position + length > data.Length)
                throw new IndexOutOfRangeException("string runs past the end of the message");
            string s = Encoding.UTF8.GetString(data, position, length);
            position += length;
            return s;
        }

        /// <summary>The message's key, module * 10000 + code, from its first two Int16, without moving the cursor.</summary>
        public static int PeekKey(byte[] message)
        {
            // Two Int16 times 10000 stay inside Int32 (at most 327,670,000). For example, header
            // 3036, 1052 gives 30361052, the CmdKey of that message class.
            ReadNetPacket r = new ReadNetPacket(message);
            return r.ReadShort() * 10000 + r.ReadShort();
        }
    }
}
