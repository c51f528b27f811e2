using System;

using BestHTTP.Extensions;

using UnityEngine;

namespace BestHTTP.Extensions
{
    /// <summary>
    /// A simple interface that the HeartbeatManager uses to update the instance.
    /// </summary>
    public interface IHeartbeat
    {
        /// <summary>
        /// This function is called every update. The dif parameter is the time elapsed since the last update call.
        /// </summary>
        void OnHeartbeatUpdate(TimeSpan dif);
    }
}
