namespace Belsavel.Social
{
	/// <summary>
	/// App event kinds numbered from zero in declaration order, so reordering them changes every
	/// later value.
	/// </summary>
	public enum AppEventType
	{
		AchievedLevel = 0,
		ActivatedApp,
		AddedPaymentInfo,
		AddedToCart,
		AddedToWishlist,
		CompletedRegistration,
		CompletedTutorial,
		InitiatedCheckout,
		Purchased,
		Rated,
		Searched,
		SpentCredits,
		UnlockedAchievement,
		ViewedContent
	}
}
