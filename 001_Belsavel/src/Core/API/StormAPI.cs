/*
 * PrepareRequest builds the URL and lets ChangeEventController attach pending change events to
 * every request. RequestBody then serializes it, and Complete turns the reply into a
 * ResponseMessage and dispatches it. Asynchronous requests go through _queue and a single
 * ProcessQueue coroutine, guarded by _isSending, so only one is in flight at a time. Synchronous
 * requests skip the queue and block the caller. Before any listener runs, Complete stores a new
 * session token and the clock skew from the server's time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core.API
{
    /// <summary>
    /// The game server's client. Requests are sent one at a time in the order they are made: each is
    /// posted, wrapped in a self-describing message, to the connect URL followed by "/" and its
    /// method, and the server answers a ResponseMessage. Blocking calls carry the queued change
    /// events. The result goes to every listener of OnAPIRequestSuccess / OnAPIRequestError first
    /// (the game context is updated there), then to the request's own observer.
    /// </summary>
    public class StormAPI : Singleton<StormAPI>
    {
        public delegate void APIRequestCallback(IAPIRequest request, ResponseMessage response);

        /// <summary>
        /// Each static event starts as an empty delegate, so Complete can raise it without a null
        /// check.
        /// </summary>
        public static event APIRequestCallback OnAPIRequestSuccess = delegate {};
        public static event APIRequestCallback OnAPIRequestError = delegate {};
        /// <summary>
        /// Raised after OnAPIRequestError, only for errors that Complete marks as sync errors.
        /// </summary>
        public static event APIRequestCallback OnSyncError = delegate {};

        /// <summary>
        /// CreateHttpRequest reads this: UnityWWW selects HttpUnityRequest, which gets no stream
        /// timeout, and any other value selects HttpAsynchronousRequest. Synchronous calls ignore
        /// it.
        /// </summary>
        public APIRequestType requestType = APIRequestType.HttpWebRequest;
        public int connectionTimeout = 20;
        public int streamTimeout = 20;
        /// <summary>
        /// Overwritten whenever a response carries a non-empty token; otherwise the old token is
        /// kept.
        /// </summary>
        public string sessionToken;

        private string _url;
        /// <summary>
        /// Set only by ProcessQueue while its coroutine runs.
        /// </summary>
        private bool _isSending;

        /// <summary>
        /// True while queued requests are being sent and answered.
        /// </summary>
        public bool IsSendingRequests
        {
            get { return _isSending; }
        }

        private readonly Queue<PendingRequest> _queue = new Queue<PendingRequest>();

        private class PendingRequest
        {
            public IAPIRequest request;
            public IAPIRequestObserver observer;
            /// <summary>
            /// False only when a synchronous caller asks for it; Complete then leaves
            /// TimeUtils.timeSkew untouched.
            /// </summary>
            public bool updateTimeSkew;
        }

        public void Init()
        {
            _url = AppConfig.Instance.ConnectUrl.TrimEnd('/');
        }

        public void PerformRequest<T>() where T : IAPIRequest, new()
        {
            PerformRequest(new T(), null);
        }

        public void PerformRequest<T>(IAPIRequestObserver observer) where T : IAPIRequest, new()
        {
            PerformRequest(new T(), observer);
        }

        /// <summary>
        /// A synchronous request is sent and answered before this returns (used when the app goes
        /// to the background).
        /// </summary>
        public void PerformRequest<T>(bool synchronous, bool updateTimeSkew = true) where T : IAPIRequest, new()
        {
            // This path sends at once without touching the queue, so it can go out while queued
            // requests are still waiting. All listeners have run by the time it returns.
            PendingRequest pending = new PendingRequest { request = new T(), updateTimeSkew = updateTimeSkew };
            if (synchronous)
            {
                string url = PrepareRequest(pending.request);
                HttpSynchronousRequest http = new HttpSynchronousRequest(url, new Uri(url).Host, RequestBody(pending.request), Headers(), connectionTimeout, streamTimeout);
                http.Start();
                Complete(pending, http);
                return;
            }
            Enqueue(pending);
        }

        public void PerformRequest<T>(T request, IAPIRequestObserver observer = null) where T : IAPIRequest
        {
            Enqueue(new PendingRequest { request = request, observer = observer, updateTimeSkew = true });
        }

        private void Enqueue(PendingRequest pending)
        {
            _queue.Enqueue(pending);
            // A request added while the coroutine runs is picked up by its while loop, even one
            // added by a listener inside Complete. Only an idle client starts a new coroutine.
            if (!_isSending)
            {
                StartCoroutine(ProcessQueue());
            }
        }

        private IEnumerator ProcessQueue()
        {
            // The finally block clears the flag even if an exception escapes Complete, so a later
            // Enqueue can start a new coroutine.
            _isSending = true;
            try
            {
                while (_queue.Count > 0)
                {
                    PendingRequest pending = _queue.Dequeue();
                    string url = PrepareRequest(pending.request);
                    IHttpRequest http = CreateHttpRequest(url, RequestBody(pending.request));
                    http.Start();
                    // The coroutine waits on the request here, so requests are completed one after
                    // another in queue order.
                    yield return http;
                    Complete(pending, http);
                }
            }
            finally
            {
                _isSending = false;
            }
        }

        private string PrepareRequest(IAPIRequest request)
        {
            if (_url == null)
            {
                Init();
            }
            // The message is initialized before change events are attached, and both happen before
            // RequestBody serializes it, so the body carries the attached events.
            request.RequestMessage.Initialize();
            if (ChangeEventController.IsInstantiated())
            {
                ChangeEventController.Instance.PiggybackChangeEventsOntoRequestMessage(request);
            }
            return _url + "/" + request.RequestMessage.method;
        }

        private static byte[] RequestBody(IAPIRequest request)
        {
            return new SelfDescribingProtobufMessage(request).Serialize();
        }

        private static Dictionary<string, string> Headers()
        {
            return new Dictionary<string, string> { { "Content-Type", "application/x-protobuf" } };
        }

        private IHttpRequest CreateHttpRequest(string url, byte[] body)
        {
            if (requestType == APIRequestType.UnityWWW)
            {
                return new HttpUnityRequest(url, body, Headers(), connectionTimeout);
            }
            return new HttpAsynchronousRequest(url, new Uri(url).Host, body, Headers(), connectionTimeout, streamTimeout);
        }

        private void Complete(PendingRequest pending, IHttpRequest http)
        {
            ResponseMessage response = ReadResponse(http);
            http.Dispose();
            response.deserializedModelMessages = GameContextController.DeserializeProtobufMessages(response.modelKeys, response.modelValues);

            if (!string.IsNullOrEmpty(response.SessionToken))
            {
                sessionToken = response.SessionToken;
            }
            // Example: a serverTime of 1000 and a local UnixTime of 990 give a skew of 10. A
            // serverTime of 0 or less is treated as absent.
            if (pending.updateTimeSkew && response.callResult != null && response.callResult.serverTime > 0)
            {
                TimeUtils.timeSkew = response.callResult.serverTime - TimeUtils.UnixTime;
            }

            if (response.HasError)
            {
                // A refusal that carries the server's game context is a sync error: the client
                // resyncs its change events with it.
                bool syncError = response.gameContext != null && response.callResult.error != null;
                if (syncError)
                {
                    // The type is changed before any listener runs, so OnAPIRequestError handlers
                    // already see SyncError.
                    response.callResult.error.errorType = ErrorMessage.ErrorType.SyncError;
                }
                // Global error listeners run first, then OnSyncError, then the observer. On
                // success, global listeners also run before the observer.
                OnAPIRequestError(pending.request, response);
                if (syncError)
                {
                    OnSyncError(pending.request, response);
                }
                if (pending.observer != null)
                {
                    pending.observer.OnAPIRequestError(pending.request, response);
                }
            }
            else
            {
                OnAPIRequestSuccess(pending.request, response);
                if (pending.observer != null)
                {
                    pending.observer.OnAPIRequestSuccess(pending.request, response);
                }
            }
        }

        private static ResponseMessage ReadResponse(IHttpRequest http)
        {
            if (http.HasError)
            {
                // Transport failures skip parsing and become an HTTPError response that carries
                // the status code.
                return new ResponseMessage(new ErrorMessage(http.ErrorMessage, http.StatusCode, ErrorMessage.ErrorType.HTTPError));
            }

            // Uses the buffered bytes when the transport has them, otherwise the whole stream.
            byte[] bytes = http.Bytes ?? http.ByteStream.ToArray();
            ResponseMessage response = null;
            try
            {
                response = ProtobufMessage.Deserialize<ResponseMessage>(bytes);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Unreadable server response: " + e.Message);
            }
            // A parse exception and a reply without callResult both become UnknownResponse with
            // status 0, so Complete always gets a non-null response.
            if (response == null || response.callResult == null)
            {
                return new ResponseMessage(new ErrorMessage("Unreadable server response", 0, ErrorMessage.ErrorType.UnknownResponse));
            }
            return response;
        }
    }
}
