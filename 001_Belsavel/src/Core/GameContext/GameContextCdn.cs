namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// The content CDN versions that come with the game context.
    /// </summary>
    public class GameContextCdn : GameContextModel<GameContextMessage, GameContextCdn>
    {
        public string ContentCdnVersion
        {
            get { return HasData() ? Data.contentCdnVersion : null; }
        }
    }
}
