/*
 * Drives one HTTP POST through the .NET Begin/End calls one stage at a time: it gets the request
 * stream, writes the body, gets the response, then reads the body in chunks into the shared
 * HttpRequestState's ByteStream. Every completion lands in IAsyncResultCallback, which advances a
 * private state enum and dispatches to the matching stage method, so the stages must complete in
 * exactly that order. Each pending operation also gets a thread-pool wait whose timeout aborts the
 * request or closes the stream. Errors and the end of the response set IsCompleted on the state
 * object, and MoveNext and Progress report that flag.
 */
namespace Belsavel.Core.API {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Net;
	using System.Threading;
	using UnityEngine;

	public class HttpAsynchronousRequest: IDisposable, IEnumerator, IHttpRequest {
		private HttpRequestState _requestState;
		/// <summary>
		/// One delegate is shared by every Begin call, and Start creates it, so Start must run
		/// before any stage.
		/// </summary>
		private AsyncCallback callback;

		public HttpAsynchronousRequest (string url, string host, byte[] data, Dictionary<string, string> headers, int connectionTimeout, int streamTimeout) {
			_requestState = new HttpRequestState(url, host, data, headers, connectionTimeout, streamTimeout);
		}

		private class HttpReadState {
			public Stream stream;

			public HttpReadState(Stream stream_) {
				stream = stream_;
			}

			public void Cleanup() {
				stream.Close();
			}
		}

		private enum HttpAsynchronousRequestState {
			UNSTARTED,
			STARTED,
			REQUEST_STREAM_CREATED,
			REQUEST_WRITTEN,
			RESPONSE_STREAM_CREATED,
			RESPONSE_READING
		}

		/// <summary>
		/// Starts at UNSTARTED, the enum default, and only moves forward through Transition.
		/// RESPONSE_READING has no successor, so repeated read completions keep dispatching to
		/// ReadResponseStream.
		/// </summary>
		private HttpAsynchronousRequestState CurrentState { get; set; }

		private void StartAsyncHttpResult(IAsyncResult asyncResult) {
			StartAsyncResultWithTimeout(asyncResult, _requestState.ConnectionTimeout, HttpTimeoutCallback, _requestState.Request);
		}

		private void StartAsyncStreamResult(IAsyncResult asyncResult, Stream stream) {
			StartAsyncResultWithTimeout(asyncResult, _requestState.StreamTimeout, StreamTimeoutCallback, stream);
		}

		/// <summary>
		/// The wait is registered to run once only. The timeout is in milliseconds because
		/// HttpRequestState multiplied the configured seconds by 1000.
		/// </summary>
		private void StartAsyncResultWithTimeout(IAsyncResult asyncResult, int timeout, WaitOrTimerCallback callback, object state) {
			ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, callback.Invoke, state, timeout, true);
		}

		public void Start() {
			callback = new AsyncCallback(IAsyncResultCallback);

			Transition();
			// Request is null when the URL failed to parse. The state is then already completed
			// with UnknownError, so nothing is sent.
			if (_requestState.Request != null) {
				IAsyncResult iar = _requestState.Request.BeginGetRequestStream(callback, _requestState.Request);
				StartAsyncHttpResult(iar);
			}
		}

		private void WriteRequestStream(IAsyncResult asynchronousResult) {
			try {
				Stream stream = _requestState.Request.EndGetRequestStream(asynchronousResult);
				IAsyncResult iar = stream.BeginWrite(_requestState.RequestData, 0, _requestState.RequestData.Length, callback, stream);
				StartAsyncStreamResult(iar, stream);
			} catch (WebException webException) {
				_requestState.HandleWebException(webException);
			}
		}

		private void CreateResponseStream(IAsyncResult asyncResult) {
			Stream stream = asyncResult.AsyncState as Stream;
			try {
				stream.EndWrite(asyncResult);
				IAsyncResult iar = _requestState.Request.BeginGetResponse(callback, _requestState.Request);
				StartAsyncHttpResult(iar);
			} catch (IOException ioException) {
				_requestState.HandleIOException(ioException, true);
			} catch (WebException webException) {
				_requestState.HandleWebException(webException);
			} finally {
				stream.Close();
			}
		}

		private void StartRead(IAsyncResult asyncResult) {
			HttpWebRequest request = _requestState.Request;
			try {
				HttpWebResponse response = request.EndGetResponse(asyncResult) as HttpWebResponse;
				HttpReadState readState = new HttpReadState(response.GetResponseStream());
				StartAsyncRead(readState);
			} catch (WebException webException) {
				_requestState.HandleWebException(webException);
			}
		}

		private void ReadResponseStream (IAsyncResult asyncResult) {
			HttpReadState state = asyncResult.AsyncState as HttpReadState;
			try {
				int readAmount = state.stream.EndRead(asyncResult);
				_requestState.ByteStream.Write(_requestState.ResponseBuffer, 0, readAmount);
				// A read of 0 bytes means the body has ended. Any positive count queues the next
				// read into the same 8 KB buffer, which is reusable because the chunk was already
				// copied into ByteStream above.
				if (readAmount > 0) {
					StartAsyncRead(state);
				} else {
					state.Cleanup();
					_requestState.IsCompleted = true;
				}
			} catch (IOException ioException) {
				_requestState.HandleIOException(ioException, false);
				state.Cleanup();
			}
		}

		private void StartAsyncRead(HttpReadState state) {
			IAsyncResult iar = state.stream.BeginRead(_requestState.ResponseBuffer, 0, _requestState.ResponseBuffer.Length, callback, state);
			StartAsyncStreamResult(iar, state.stream);
		}

		private void IAsyncResultCallback(IAsyncResult result) {
			// The state is advanced before dispatching, so the new state names the operation that
			// just finished. For example, the first callback moves STARTED to
			// REQUEST_STREAM_CREATED and so ends the request-stream call.
			Transition();
			switch (CurrentState) {
				case HttpAsynchronousRequestState.REQUEST_STREAM_CREATED:
					WriteRequestStream(result);
					break;
				case HttpAsynchronousRequestState.REQUEST_WRITTEN:
					CreateResponseStream(result);
					break;
				case HttpAsynchronousRequestState.RESPONSE_STREAM_CREATED:
					StartRead(result);
					break;
				case HttpAsynchronousRequestState.RESPONSE_READING:
					ReadResponseStream(result);
					break;
			}
		}
		private void Transition() {
			switch (CurrentState) {
				case HttpAsynchronousRequestState.UNSTARTED:
					CurrentState = HttpAsynchronousRequestState.STARTED;
					break;
				case HttpAsynchronousRequestState.STARTED:
					CurrentState = HttpAsynchronousRequestState.REQUEST_STREAM_CREATED;
					break;
				case HttpAsynchronousRequestState.REQUEST_STREAM_CREATED:
					CurrentState = HttpAsynchronousRequestState.REQUEST_WRITTEN;
					break;
				case HttpAsynchronousRequestState.REQUEST_WRITTEN:
					CurrentState = HttpAsynchronousRequestState.RESPONSE_STREAM_CREATED;
					break;
				case HttpAsynchronousRequestState.RESPONSE_STREAM_CREATED:
					CurrentState = HttpAsynchronousRequestState.RESPONSE_READING;
					break;
			}
		}

		/// <summary>
		/// On timeout, Abort makes the pending End call fail with a WebException, which the stage
		/// method records.
		/// </summary>
		private void HttpTimeoutCallback(object state, bool timedOut) {
			if (timedOut) {
				HttpWebRequest request = state as HttpWebRequest;
				if (request != null) {
					request.Abort();
				}
			} else {
				UnregisterWaitHandle(state);
			}
		}

		/// <summary>
		/// On timeout, closing the stream cuts off the pending read or write.
		/// </summary>
		private void StreamTimeoutCallback(object state, bool timedOut) {
			if (timedOut) {
				Stream stream = state as Stream;
				if (stream != null) {
					stream.Close();
				}
			} else {
				UnregisterWaitHandle(state);
			}
		}

		private void UnregisterWaitHandle(object state) {
			RegisteredWaitHandle rwh = state as RegisteredWaitHandle;
			if (rwh != null) {
				rwh.Unregister(null);
			}
		}

		public MemoryStream ByteStream {
			get { return _requestState.ByteStream; }
		}

		public byte[] Bytes {
			// Always null; the body is only available through ByteStream.
			get { return null; }
		}

		public int StatusCode {
			get { return (int)_requestState.StatusCode; }
		}

		public string ErrorMessage {
			get { return _requestState.ExceptionStatus.ToString(); }
		}

		public bool HasError {
			get { return _requestState.HasError(); }
		}

		/// <summary>
		/// Only 0 or 1, because no partial progress is tracked.
		/// </summary>
		public float Progress {
			get { return _requestState.IsCompleted ? 1.0f : 0.0f; }
		}

		#region IEnumerator implementation

		public object Current {
			get { return null; }
		}

		/// <summary>
		/// Returns true while the request is still running, so iterating keeps polling until it
		/// completes or fails.
		/// </summary>
		public bool MoveNext () {
			return !_requestState.IsCompleted;
		}

		public void Reset () {
		}

		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Closes the response buffer, so read ByteStream before disposing.
		/// </summary>
		public void Dispose () {
			_requestState.ByteStream.Close();
		}

		#endregion
	}
}
