namespace Belsavel.Ads
{
  /// <summary>
  /// A promoted app's id in the Apple store.
  /// </summary>
  public class AppleAppId
  {
    public readonly string id;

    public AppleAppId(string id)
    {
      this.id = id;
    }
  }

  /// <summary>
  /// A promoted app's id in the Android store.
  /// </summary>
  public class AndroidAppId
  {
    public readonly string id;

    public AndroidAppId(string id)
    {
      this.id = id;
    }
  }
}
