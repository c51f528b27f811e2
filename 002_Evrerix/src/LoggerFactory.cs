/*
 * Caches one Logger per type, so repeat calls for a class share a single instance.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Hands out one Logger per class.
/// </summary>
public class LoggerFactory : SingletonMono<LoggerFactory>
{
    private readonly Dictionary<Type, Logger> loggers = new Dictionary<Type, Logger>();

    public Logger GetLogger(Type type)
    {
        Logger logger;
        // The first request for a type builds its Logger; later ones return that one.
        if (!loggers.TryGetValue(type, out logger))
            loggers[type] = logger = new Logger(type);
        return logger;
    }
}
