/*
 * Holds everything one HTTP POST shares between its sender and its caller: the configured
 * HttpWebRequest, the body bytes, timeouts in milliseconds, a reusable 8 KB read buffer, the
 * accumulated response in ByteStream, and the outcome flags. The constructor builds the request,
 * and the two Handle methods turn exceptions into an ExceptionStatus plus IsCompleted.
 */
namespace Belsavel.Core.API {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Net;
	using UnityEngine;

	public class HttpRequestState {
		public HttpWebRequest Request { get; private set; }
		public byte[] RequestData { get; private set; }
		public int ConnectionTimeout { get; private set; }
		public int StreamTimeout { get; private set; }
		public byte[] ResponseBuffer { get; private set; }
		public bool IsCompleted { get; set; }
		public WebExceptionStatus ExceptionStatus { get; set; }
		public HttpStatusCode StatusCode { get; set; }
		private static int BUFFER_SIZE = 1024 * 8;

		public MemoryStream ByteStream { get; set; }

		public HttpRequestState (string url, string host, byte[] data, Dictionary<string, string> headers, int connectionTimeout, int streamTimeout) {
			Uri uri = null;
			try {
				uri = new Uri(url);
			} catch (UriFormatException) {
				this.ByteStream = new MemoryStream();
				ExceptionStatus = WebExceptionStatus.UnknownError;
				IsCompleted = true;
				return;
			}
			// When host differs from the URL's host, the request is sent to host with the same
			// scheme, port, path and query. The URL's original host and port become the proxy
			// address.
			if (!uri.Host.Equals(host)) {
				UriBuilder builder = new UriBuilder(uri.Scheme, host, uri.Port, uri.AbsolutePath);
				Request = WebRequest.Create(builder.Uri + uri.Query) as HttpWebRequest;
				Request.Proxy = new WebProxy(new UriBuilder(uri.Scheme, uri.Host, uri.Port).Uri);
			} else {
				Request = WebRequest.Create(url) as HttpWebRequest;
				Request.Proxy = null;
			}
			Request.Method = "POST";
			foreach (KeyValuePair<string, string> pair in headers) {
				// Accept and Content-Type are set through their properties because HttpWebRequest
				// does not accept them as raw header entries.
				if (pair.Key.Equals("Accept")) {
					Request.Accept = pair.Value;
				} else if (pair.Key.Equals("Content-Type")) {
					Request.ContentType = pair.Value;
				} else {
					Request.Headers[pair.Key] = pair.Value;
				}
			}

			// Converts seconds to milliseconds; for example, 30 becomes 30000.
			ConnectionTimeout = connectionTimeout * 1000;
			StreamTimeout = streamTimeout * 1000;
			RequestData = data;
			ResponseBuffer = new byte[BUFFER_SIZE];
			ExceptionStatus = WebExceptionStatus.Success;
			StatusCode = HttpStatusCode.OK;
			this.ByteStream = new MemoryStream();
		}

		public bool HasError () {
			return (ExceptionStatus != WebExceptionStatus.Success);
		}

		public void HandleWebException(WebException webException) {
			Debug.LogWarning("Web exception: " + webException.Message);
			ExceptionStatus = webException.Status;
			// When the exception carries no HTTP response, StatusCode keeps its previous value.
			HttpWebResponse response = webException.Response  as HttpWebResponse;
			if (response != null) {
				StatusCode = response.StatusCode; 
			}
			IsCompleted = true;
		}

		public void HandleIOException(IOException ioException, bool isSend) {
			Debug.LogWarning("I/O exception: " + ioException.Message);
			if (isSend) {
				ExceptionStatus = WebExceptionStatus.SendFailure;
			} else {
				ExceptionStatus = WebExceptionStatus.ReceiveFailure;
			}
			IsCompleted = true;
		}
	}
}
