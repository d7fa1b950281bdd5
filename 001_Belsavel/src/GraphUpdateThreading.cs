/// <summary>
/// Choices for which thread or threads run graph updates.
/// </summary>
public enum GraphUpdateThreading
{
    UnityThread,
    SeparateThread,
    SeparateAndUnityInit
}
