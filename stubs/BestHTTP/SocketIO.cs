// Stand-in for the socket.io part of the BestHTTP kit: the socket and packet types its ack
// callbacks name. The game talks to its server over NetService, not socket.io.
namespace BestHTTP.SocketIO
{
    public class Socket
    {
    }

    public class Packet
    {
    }
}
