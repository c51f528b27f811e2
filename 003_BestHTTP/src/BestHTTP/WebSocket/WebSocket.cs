/*
 * Callback signatures for a WebSocket's events: open, text message, binary data, close with a
 * 16-bit code and message text, error with its exception, and an incomplete frame handed over as
 * its reader.
 */
using System;

using BestHTTP.Extensions;
using BestHTTP.WebSocket.Frames;
using BestHTTP.Logger;

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
    public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, WebSocketFrameReader frame);
}
