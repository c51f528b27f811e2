using System;
using System.IO;
using System.Text;

namespace Net.Package
{
    /// <summary>
    /// The wire form of a message: numbers big-endian, a string as an Int16 byte count and its UTF-8 bytes.
    /// </summary>
    public class WriteNetPacket
    {
        readonly MemoryStream buffer = new MemoryStream();

        public int PacketSize
        {
            get { return (int)buffer.Length; }
        }

        void Put(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            buffer.Write(bytes, 0, bytes.Length);
        }

        public void Write(byte val) { buffer.WriteByte(val); }
        public void Write(bool val) { buffer.WriteByte(val ? (byte)1 : (byte)0); }
        public void Write(short val) { Put(BitConverter.GetBytes(val)); }
        public void Write(int val) { Put(BitConverter.GetBytes(val)); }
        public void Write(long val) { Put(BitConverter.GetBytes(val)); }
        public void Write(float val) { Put(BitConverter.GetBytes(val)); }
        public void Write(double val) { Put(BitConverter.GetBytes(val)); }

        /// <summary>A null string is written as an empty one.</summary>
        public void Write(string val)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(val ?? "");
            Write((short)bytes.Length);
            buffer.Write(bytes, 0, bytes.Length);
        }

        public byte[] GetData()
        {
            return buffer.ToArray();
        }

        public void Clear()
        {
            buffer.SetLength(0);
        }
    }
}
