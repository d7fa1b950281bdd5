/// <summary>
/// Holds the name string given to the messenger helper game object.
/// </summary>
public static class MessengerConstants
{
  public const string kMessengerGameObjectName = "MessengerHelper";
}
