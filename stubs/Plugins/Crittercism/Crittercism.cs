/*
 * Stand-in for the Crittercism crash reporter for Unity: it records the user name, metadata and
 * breadcrumbs it is given and sends nothing.
 */
using System.Collections.Generic;

public static class Crittercism
{
    public static string Username { get; private set; }

    public static readonly Dictionary<string, string> Metadata = new Dictionary<string, string>();

    public static readonly List<string> Breadcrumbs = new List<string>();

    public static void SetUsername(string username)
    {
        Username = username;
    }

    public static void SetValue(string key, string value)
    {
        Metadata[key] = value;
    }

    public static void LeaveBreadcrumb(string breadcrumb)
    {
        Breadcrumbs.Add(breadcrumb);
    }
}
