/*
 * Transport lifecycle states; Connecting is 0, the default value.
 */
using BestHTTP.SocketIO;

namespace BestHTTP.SocketIO.Transports
{
    public enum TransportStates
    {
        Connecting,
        Opening,
        Open,
        Closed,
        Paused
    }
}
