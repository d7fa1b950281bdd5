namespace Belsavel.GameModes
{
    // This value is a strategy pattern that gets injected into the property of the
    // "observer" inside the TaskManager class.
	public interface IGameModeListener
    {
        // Called when the current GameMode begins entering to the next one.
        void WillEnterGameMode();

        // Called when the current GameMode has completely entered
        void DidEnterGameMode();

        // Called when the current GameMode begins leaving and entering the same gamemode again.
        void WillReenterGameMode();

        // Called when the current GameMode has completely entered after leaving and re-entering the game mode.
        void DidReenterGameMode();

        // Called when the current GameMode begins leaving.
        void WillLeaveGameMode();

        // Called when the current GameMode has completely left.
        void DidLeaveGameMode();

        // Determiens if in the observer's queue of notified objects.
        // Should be injected into the IOC instance.
        bool IsSubscribed { get; set; }

    } // end IGameModeListener
} // end Belsavel.GameModes

namespace Belsavel.GameModes
{
    /// <summary>
    /// A game mode listener meant for one game mode, so listeners can be picked by mode.
    /// </summary>
    public interface IGameModeListener<T> : IGameModeListener where T : GameMode
    {
    }
}
