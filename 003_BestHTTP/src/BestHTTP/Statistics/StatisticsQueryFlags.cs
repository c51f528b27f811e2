/*
 * Byte flags choosing which statistics to query; All is 0xFF, setting every bit.
 */
using System;

namespace BestHTTP.Statistics
{
    [Flags]
    public enum StatisticsQueryFlags : byte
    {
        Connections = 1 << 0,
        Cache = 1 << 1,
        Cookies = 1 << 2,
        All = 0xFF
    }
}
