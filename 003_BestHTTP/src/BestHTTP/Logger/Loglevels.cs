/*
 * Log levels ordered by value from All (0) up to None, the highest.
 */
using System;

namespace BestHTTP.Logger
{
    public enum Loglevels
    {
        All,
        Information,
        Warning,
        Error,
        Exception,
        None
    }
}
