using System;

namespace BestHTTP.WebSocket.Frames
{
    /// <summary>
    /// Contains the methods of a custom websocket frame implementation
    /// </summary>
    public interface IWebSocketFrameWriter
    {
        /// <summary>
        /// The type of the frame
        /// </summary>
        WebSocketFrameTypes Type { get; }

        /// <summary>
        /// Implementation must return the binary form of the frame, ready for sending it.
        /// </summary>
        byte[] Get();
    }
}
