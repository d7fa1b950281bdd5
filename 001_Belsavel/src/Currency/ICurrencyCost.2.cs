namespace Belsavel.Currency {
	public interface ICurrencyCost {

		ICurrencyAmount[] CurrencyAmounts { get; }

		/// <summary>
		/// When this is true every listed amount is needed, otherwise any one of them.
		/// </summary>
		bool RequiresAll { get; }

	}
}
