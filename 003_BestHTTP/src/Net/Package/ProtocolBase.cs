using System;

namespace Net.Package
{
    /// <summary>
    /// A message of the game's protocol. Write emits its module and code (two Int16) and then its fields; Read
    /// consumes the same. Its key is module * 10000 + code.
    /// </summary>
    public class ProtocolBase
    {
        public virtual void Read(ReadNetPacket rnp) { }
        public virtual void Write(WriteNetPacket wnp) { }
    }
}
