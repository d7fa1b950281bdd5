namespace Belsavel.Game.UI {
    /// <summary>
    /// Interface for the Boost controller to implement.
    /// This is mainly for injection purposes only and not
    /// for the purpose of pushing data through this object.
    /// The IConfigurable<T> as a parameter is what is used to push data
    /// in.
    /// </summary>
    public interface IBoostsViewController {

        /// <summary>
        /// Boosts are addressed by index in the views' array.
        /// </summary>
        IBoost GetBoost(int index);

        // Used to determine left over status when the Boost
        // View is done animating.
        int GetBoostAmountForBoost(int index);

        /// <summary>
        /// Index of the boost that is currently selected.
        /// </summary>
        int GetCurrentlySelectedBoostIndex();

        // Button hints for PreGameBoosts: these are separate from Boosts
        bool IsBoostPregameSelected(int index);

        // Buttons that can not be unselected...
        bool AlwaysSelected(int index);

        // Called when the user presses on the Sprite. Sets the "Selected"
        // state of the Boost.
        void BoostSelected(int index);

        // On button press for pre-game boosts. - Really only for Android
        // Also sets the state of the boost.
        void PurchasePreGameBoost(int index, int quantity);

        // On button press for boosts (in-game)
        void PurchaseBoost(int index, int quantity);

       /// <summary>
       /// Opens the currency store.
       /// </summary>
       void ShowCurrencyStore();


    } // end IBoostsViewController
} // end Belsavel.Game.UI
