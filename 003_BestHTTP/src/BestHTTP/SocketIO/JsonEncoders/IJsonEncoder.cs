using System.Collections.Generic;

namespace BestHTTP.SocketIO.JsonEncoders
{
    /// <summary>
    /// Decode and Encode both use List&lt;object&gt; as the top-level container.
    /// </summary>
    public interface IJsonEncoder
    {
        /// <summary>
        /// Decode a json string to a List
        /// </summary>
        List<object> Decode(string json);

        /// <summary>
        /// Encode a List - Dictionary object hierarchy to a json string.
        /// </summary>
        string Encode(List<object> obj);
    }
}
