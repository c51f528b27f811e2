// Stand-in for the parts of BestHTTP that 003 names but does not hold: HTTPRequest, HTTPResponse, WebSocket and its frame types. The game's delegates only name them.
using System;

namespace BestHTTP
{
    public class HTTPRequest
    {
        public HTTPRequest(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    public class HTTPResponse
    {
        public int StatusCode { get; set; }
        public string DataAsText { get; set; }
        public byte[] Data { get; set; }
    }
}

namespace BestHTTP.WebSocket
{
    public class WebSocket
    {
        public WebSocket(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }
}

namespace BestHTTP.WebSocket.Frames
{
    /// <summary>The frame opcodes of RFC 6455.</summary>
    public enum WebSocketFrameTypes : byte
    {
        Continuation = 0x0, Text = 0x1, Binary = 0x2, ConnectionClose = 0x8, Ping = 0x9, Pong = 0xA
    }

    public class WebSocketFrameReader
    {
        public WebSocketFrameTypes Type { get; set; }
        public bool IsFinal { get; set; }
        public byte[] Data { get; set; }
    }
}
