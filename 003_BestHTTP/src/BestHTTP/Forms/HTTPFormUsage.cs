using System;
using BestHTTP.Extensions;

namespace BestHTTP.Forms
{
    /// <summary>
    /// Determines the preffered upload protocol.
    /// </summary>
    public enum HTTPFormUsage
    {
        /// <summary>
        /// BestHTTP will check the added fields and the added files if putting only simple text is possible then UrlEncoded, in any other cases Multipart.
        /// </summary>
        Automatic,

        /// <summary>
        /// In <see cref="HTTPFormUsage"/> mode all fields encoded as "application/x-www-form-urlencoded".
        /// </summary>
        UrlEncoded,

        /// <summary>
        /// In <see cref="HTTPFormUsage"/> mode the form encoded as "multipart/form-data".
        /// All data send with this library is UTF8 encoded. In multipart form mode every field has a Content-Type: text/plain; charset=UTF-8 header, 
        /// and every file has a Content-Type: application/octet-stream header.
        /// </summary>
        Multipart,

        /// <summary>
        /// Unity is 3; Automatic, first at 0, is the value of an unset HTTPFormUsage field.
        /// </summary>
        Unity
    }
}
