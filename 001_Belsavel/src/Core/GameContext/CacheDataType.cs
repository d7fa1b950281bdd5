namespace Belsavel.Core.GameContext {

    /// <summary>
    /// Serializable enum. Members are stored by position, so adding members in the middle or
    /// reordering them changes stored values.
    /// </summary>
    [System.Serializable]
    public enum CacheDataType {
        SDV,
        System,
        User,
        None
    }
}
