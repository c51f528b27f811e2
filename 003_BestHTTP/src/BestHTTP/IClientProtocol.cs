/*
 * Shared request vocabulary: an internal protocol enum, the HTTP verbs with Get as the zero
 * default, and callback signatures for a bool-returning redirect hook, download and upload
 * progress, and completion. Upload progress counts are long, download counts int.
 */
using System;
using BestHTTP.SocketIO;
using BestHTTP.WebSocket;

namespace BestHTTP
{
    enum SupportedProtocols
    {
        HTTP,
        WebSocket
    }

    public enum HTTPMethods
    {
        Get,
        Head,
        Post,
        Put,
        Delete,
        Patch
    }

    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
    public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);
}
