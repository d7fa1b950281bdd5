namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Holds the loader that SharedInit uses to load the game context models; the app sets its own
    /// at start, and the core loader is used when none is set.
    /// </summary>
    public static class GameContextModelLoaderFactory
    {
        private static IGameContextModelLoader _loader;

        public static void SetGameContextModelLoader(IGameContextModelLoader loader)
        {
            _loader = loader;
        }

        public static IGameContextModelLoader GetGameContextModelLoader()
        {
            if (_loader == null)
            {
                _loader = new GameContextModelLoaderCore();
            }
            return _loader;
        }
    }
}
