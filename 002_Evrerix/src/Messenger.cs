/*
 * Keeps two separate tables: event names map to listeners of mixed delegate types, and protocol
 * keys map to object callbacks, so Broadcast never reaches a protocol listener and the reverse.
 * Every broadcast walks a snapshot of the list, and a name or key is dropped once its last
 * listener is removed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// String-keyed events. A listener is added and removed with the delegate type it takes; Broadcast reaches the
/// listeners of its name whose delegate fits its arguments. The protocol forms carry a received message under its
/// key as a string.
/// </summary>
public static class Messenger
{
    private static readonly Dictionary<string, List<Delegate>> eventTable = new Dictionary<string, List<Delegate>>();
    private static readonly Dictionary<string, List<Callback<object>>> protocolTable = new Dictionary<string, List<Callback<object>>>();

    /// <summary>
    /// Duplicates are kept, so a handler added twice is called twice and needs two removals, since
    /// List.Remove takes out one occurrence.
    /// </summary>
    private static void Add(string eventType, Delegate handler)
    {
        List<Delegate> list;
        if (!eventTable.TryGetValue(eventType, out list))
            eventTable[eventType] = list = new List<Delegate>();
        list.Add(handler);
    }

    /// <summary>
    /// An unknown name or a handler not in the list is ignored without error.
    /// </summary>
    private static void Remove(string eventType, Delegate handler)
    {
        List<Delegate> list;
        if (!eventTable.TryGetValue(eventType, out list))
            return;
        list.Remove(handler);
        if (list.Count == 0)
            eventTable.Remove(eventType);
    }

    /// <summary>
    /// Returns a copy so listeners that add or remove themselves during a broadcast don't change
    /// the list being enumerated, which would throw.
    /// </summary>
    private static List<Delegate> Listeners(string eventType)
    {
        List<Delegate> list;
        return eventTable.TryGetValue(eventType, out list) ? new List<Delegate>(list) : new List<Delegate>();
    }

    public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    public static void AddListener(string eventType, Callback1 handler) { Add(eventType, handler); }
    public static void AddListener(string eventType, Callback2 handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }

    public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
    public static void RemoveListener(string eventType, Callback1 handler) { Remove(eventType, handler); }
    public static void RemoveListener(string eventType, Callback2 handler) { Remove(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType)
    {
        foreach (Delegate d in Listeners(eventType))
        {
            // The as-cast filters by type, so listeners of another delegate type under the same
            // name are skipped silently.
            Callback c = d as Callback;
            if (c != null)
                c();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        foreach (Delegate d in Listeners(eventType))
        {
            // Reaches only listeners added as Callback<T> with this T; for example,
            // Broadcast<List<string>> reaches a Callback<List<string>> listener.
            Callback<T> c = d as Callback<T>;
            if (c != null)
                c(arg1);
        }
    }

    public static void Broadcast(string eventType, object arg1, object arg2)
    {
        foreach (Delegate d in Listeners(eventType))
        {
            // The two-argument form reaches Callback2 listeners.
            Callback2 c = d as Callback2;
            if (c != null)
                c(arg1, arg2);
        }
    }

    public static void Broadcast(string eventType, object arg1, object arg2, object arg3)
    {
        foreach (Delegate d in Listeners(eventType))
        {
            // The three-argument form reaches Callback1 listeners, not Callback2.
            Callback1 c = d as Callback1;
            if (c != null)
                c(arg1, arg2, arg3);
        }
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        // Casting to object selects the non-generic overload instead of recursing, so this reaches
        // the same Callback1 listeners.
        Broadcast(eventType, (object)arg1, (object)arg2, (object)arg3);
    }

    public static void AddListenerProtocol(string key, Callback<object> handler)
    {
        List<Callback<object>> list;
        if (!protocolTable.TryGetValue(key, out list))
            protocolTable[key] = list = new List<Callback<object>>();
        list.Add(handler);
    }

    public static void RemoveListenerProtocol(string key, Callback<object> handler)
    {
        List<Callback<object>> list;
        if (protocolTable.TryGetValue(key, out list))
        {
            list.Remove(handler);
            if (list.Count == 0)
                protocolTable.Remove(key);
        }
    }

    /// <summary>Hands a message to the protocol listeners of its key.</summary>
    public static void BroadcastProtocolAction(string key, object message)
    {
        List<Callback<object>> list;
        if (!protocolTable.TryGetValue(key, out list))
            return;
        // With no listeners for the key, the message is dropped; ToArray lets handlers unsubscribe
        // while it is being handed out.
        foreach (Callback<object> handler in list.ToArray())
            handler(message);
    }
}
