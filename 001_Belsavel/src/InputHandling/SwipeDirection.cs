namespace Belsavel.InputHandling
{
	// Using bit values since mobile hardware is sort of painful and it's super easy
	// to get multiple input messages for what we'd consider to be one swipe.
	// IE: you want to know a swipe was a right, and not that it was also an up sometimes
	public enum SwipeDirection
	{
		/// <summary>
		/// Each direction is a separate bit, so values can be combined and tested with masks; None
		/// is zero, so it matches no bit.
		/// </summary>
		None = 0x00,
        Up = 0x01,
		Down = 0x02,
		Left = 0x04,
		Right = 0x08
	}
}
