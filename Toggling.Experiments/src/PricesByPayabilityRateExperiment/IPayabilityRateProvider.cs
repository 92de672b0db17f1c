namespace Toggling.Experiments.PricesByPayabilityRateExperiment
{
	/// <summary>
	/// Provides access to the payability rate of a customer.
	/// </summary>
	public interface IPayabilityRateProvider
	{
		/// <summary>
		/// Fires when the payability rate is determined successfully.
		/// </summary>
		event PayabilityRateEventHandler RateDetermined;

		/// <summary>
		/// Fires when the payability rate determination fails.
		/// </summary>
		event PayabilityRateFailEventHandler RateDeterminationFailed;

		/// <summary>
		/// Determines the payability rate of a customer asynchronously.
		/// </summary>
		void DetermineRateAsync();
	}

	/// <summary>
	/// Represents the event handler for the event <see cref="IPayabilityRateProvider.RateDetermined" />.
	/// </summary>
	/// <param name="rateGroup">
	/// The group the payability rate of the customer has been matched to.
	/// </param>
	public delegate void PayabilityRateEventHandler(string rateGroup);

	/// <summary>
	/// Represents the event handler for the event <see cref="IPayabilityRateProvider.RateDeterminationFailed" />.
	/// </summary>
	public delegate void PayabilityRateFailEventHandler();
}
