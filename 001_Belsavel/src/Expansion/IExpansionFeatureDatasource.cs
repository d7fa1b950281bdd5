using Belsavel.CellBoard;

namespace Belsavel.Expansion {
    /// <summary>
    /// This interface must be implemented by GameContextModels that load the necessary info
    /// for the expander.
    /// </summary>
    public interface IExpansionFeatureDatasource {

        /// <summary>
        /// Count of expansions the user owns.
        /// </summary>
        int NumUserExpansions();

        /// <summary>
        /// Expansion looked up by id.
        /// </summary>
        UserExpansionMessage UserExpansion(int expansionId);

        void AddUserExpansion(UserExpansionMessage expansion);

    }

}
