namespace Belsavel.Core.API {
    /// <summary>
    /// Selects the transport used for API requests.
    /// </summary>
    public enum APIRequestType {
        HttpWebRequest,
        UnityWWW
    }

} // end Belsavel.Core.API
