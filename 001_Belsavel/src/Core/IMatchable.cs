namespace Belsavel.Core {
	/// <summary>
	/// Something a requirement matcher can test, such as a game event carrying an item id or
	/// key/value pairs.
	/// </summary>
	public interface IMatchable {
	}
}
