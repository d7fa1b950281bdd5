/*
 * Stand-in for the Bugsnag crash reporter for Unity (the notifier component and its static
 * settings). It keeps what it is given (endpoint, release stage, context, metadata tabs) and sends
 * nothing: the endpoint is never called. It counts as initialized once its component has woken.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bugsnag : MonoBehaviour
{
    public static bool isInitialized { get; private set; }

    public static string NotifyUrl { get; set; }

    public static string ReleaseStage { get; set; }

    public static string Context { get; set; }

    /// <summary>
    /// Metadata for later reports: tab name, then key and value.
    /// </summary>
    public static readonly Dictionary<string, Dictionary<string, string>> Tabs = new Dictionary<string, Dictionary<string, string>>();

    public static void AddToTab(string tabName, string attributeName, string attributeValue)
    {
        if (!Tabs.ContainsKey(tabName))
            Tabs[tabName] = new Dictionary<string, string>();
        Tabs[tabName][attributeName] = attributeValue;
    }

    void Awake()
    {
        isInitialized = true;
    }
}
