namespace Belsavel.Game
{
    public static class Constants
    {
        /// <summary>
        /// The animator layer of the application's states.
        /// </summary>
        public const int kBaseLayerIndex = 0;
    }
}
