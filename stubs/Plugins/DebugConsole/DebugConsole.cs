/*
 * Stand-in for the DebugConsole on-screen log script: its messages go to the engine's log.
 */
using UnityEngine;

public static class DebugConsole
{
    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
