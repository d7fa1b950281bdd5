/*
 * Identifies a currency by integer id, along with a name and a thumbnail string.
 */
namespace Belsavel.Currency {
	public interface ICurrency {

		int CurrencyId { get; }
		string Name { get; }
		string Thumbnail { get; }

	}
}
