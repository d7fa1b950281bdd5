/*
 * Keeps a static table from event name to listeners. Broadcast calls the listeners for that name
 * in the order they were added.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Broadcasts named events to the listeners added for that name; listeners that take no argument
/// hear the event too.
/// </summary>
public static class Messenger
{
    /// <summary>
    /// Lists are created on first Add and kept after their last listener is removed. Adding the
    /// same handler twice makes it run twice per broadcast.
    /// </summary>
    private static readonly Dictionary<string, List<Delegate>> _eventTable = new Dictionary<string, List<Delegate>>();

    public static void AddListener(string eventType, Callback handler)
    {
        Add(eventType, handler);
    }

    public static void AddListener<T>(string eventType, Callback<T> handler)
    {
        Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        Remove(eventType, handler);
    }

    public static void RemoveListener<T>(string eventType, Callback<T> handler)
    {
        Remove(eventType, handler);
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        List<Delegate> listeners;
        if (!_eventTable.TryGetValue(eventType, out listeners))
        {
            return;
        }
        // A listener may remove itself while it is called.
        foreach (Delegate listener in listeners.ToArray())
        {
            // A listener registered for another argument type matches neither branch and is
            // skipped.
            if (listener is Callback<T>)
            {
                ((Callback<T>)listener)(arg1);
            }
            else if (listener is Callback)
            {
                ((Callback)listener)();
            }
        }
    }

    private static void Add(string eventType, Delegate handler)
    {
        List<Delegate> listeners;
        if (!_eventTable.TryGetValue(eventType, out listeners))
        {
            listeners = new List<Delegate>();
            _eventTable[eventType] = listeners;
        }
        listeners.Add(handler);
    }

    private static void Remove(string eventType, Delegate handler)
    {
        List<Delegate> listeners;
        if (_eventTable.TryGetValue(eventType, out listeners))
        {
            // List.Remove drops only the first matching delegate; an unknown name or handler
            // leaves the table unchanged.
            listeners.Remove(handler);
        }
    }
}
