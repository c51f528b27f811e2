namespace BestHTTP.SocketIO
{
    /// <summary>
    /// Values follow declaration order from UnknownTransport at 0 to User at 5, so an unset field
    /// reads as UnknownTransport.
    /// </summary>
    public enum SocketIOErrors
    {
        /// <summary>
        /// Unknown transport. Currently valid types are: WebSocket, Polling.
        /// </summary>
        UnknownTransport,

        /// <summary>
        /// client could not outlive a session after a restart for example.
        /// </summary>
        UnknownSid,

        /// <summary>
        /// request method of a connection upgrade isnt GET.
        /// </summary>
        BadHandshakeMethod,

        /// <summary>
        /// bad request in general (missing required parameter, unknown value, ...).
        /// </summary>
        BadRequest,

        /// <summary>
        /// an error occured on the server.
        /// </summary>
        Internal,

        /// <summary>
        /// Error from user code
        /// </summary>
        User
    }
}
