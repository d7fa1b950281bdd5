using System;
using System.Collections;
using System.IO;


namespace Belsavel.Core.API {
    /// <summary>
    /// Interface for a HttpRequest. The minimum required is "ByteStream" to return a memory stream.
    /// </summary>
    public interface IHttpRequest : IDisposable, IEnumerator {
    	
 		/// <summary>
 		/// Body of the response as a stream. Bytes exposes the same body as an array.
 		/// </summary>
 		MemoryStream ByteStream {get;}
 		byte[] Bytes {get;}
 		string ErrorMessage {get;}
 		
 		/// <summary>
 		/// HTTP status code of the response.
 		/// </summary>
 		int StatusCode {get;}
        bool HasError {get;} // either by connection error or HTTP status code SC_OK (200)
        
        /// <summary>
        /// A normalized value between 0 and 1 representing the progress of the current request.
        /// </summary>
        float Progress {get;}

        /// <summary>
        /// Begins the request. The IEnumerator base lets a coroutine wait on it.
        /// </summary>
        void Start();
    }
    
} // end Belsavel.Core.API
