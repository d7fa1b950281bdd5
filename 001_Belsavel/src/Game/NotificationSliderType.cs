namespace Belsavel.Game{
/// <summary>
/// Implicit int values: gems is 0 and energy is 1.
/// </summary>
public enum NotificationSliderType : int {
		NotificationSliderTypeGems,
		NotificationSliderTypeEnergy
	}
} // end namespace Belsavel.Game
