using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    /// <summary>
    /// The game's texts by key, from the game context's AppStrings.
    /// </summary>
    public class AppStrings : GameContextModel<AppStringsMessage, AppStrings>
    {
        /// <summary>
        /// The text for the key, formatted with the arguments; a key without text returns itself.
        /// </summary>
        public string StringForKey(string key, params object[] args)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            string text;
            if (!HasData() || Data.data == null || !Data.data.TryGetValue(key, out text) || text == null)
            {
                text = key;
            }
            return args.Length > 0 ? string.Format(text, args) : text;
        }
    }
}
