// C5: HTTP requests to a local listener through HttpSynchronousRequest, HttpAsynchronousRequest and
// HttpUnityRequest (the engine's WWW), and their error paths.
using System;
using System.Collections.Generic;
using System.Text;
using Belsavel.Core.API;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so each test gets its
    /// own listener on a fresh port and an empty path list.
    /// </summary>
    public class HttpRequestTests : IDisposable
    {
        private readonly LocalHttpServer _server;
        /// <summary>
        /// Paths in the order the server received them; the handler runs on the server's task
        /// thread, so adds are locked.
        /// </summary>
        private readonly List<string> _paths = new List<string>();

        public HttpRequestTests()
        {
            // Reset here and again in Dispose, so each test starts and ends with a reset player
            // loop.
            PlayerLoop.Reset();
            // Echoes the posted body in upper case; "/fail" answers 500.
            _server = new LocalHttpServer((string path, byte[] body, out int status) =>
            {
                lock (_paths)
                {
                    _paths.Add(path);
                }
                // Only the exact path "/fail" answers 500; every other path, including "/login" in
                // the refused case, answers 200.
                status = path == "/fail" ? 500 : 200;
                // The body is decoded as UTF-8 and upper-cased with the invariant culture: posting
                // "sync" answers "SYNC" whatever the machine's culture is.
                return Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).ToUpperInvariant());
            });
        }

        public void Dispose()
        {
            // Closing the listener ends the server's accept loop. The error test has already
            // closed it once.
            _server.Dispose();
            PlayerLoop.Reset();
        }

        /// <summary>
        /// A new dictionary on each call, so no request can change the headers another request
        /// sends.
        /// </summary>
        private static Dictionary<string, string> Headers()
        {
            return new Dictionary<string, string> { { "Content-Type", "application/x-protobuf" }, { "X-Test", "1" } };
        }

        /// <summary>
        /// Drives a request that completes across frames: it runs one frame and sleeps 5 ms until
        /// MoveNext reports the request finished.
        /// </summary>
        private static void RunUntilDone(IHttpRequest request)
        {
            // A 10-second cap keeps a hung request from hanging the run. The loop then exits with
            // the request unfinished, and the asserts that follow fail.
            DateTime end = DateTime.Now.AddSeconds(10);
            // MoveNext is checked before the clock, so a request that has already finished runs no
            // frame at all.
            while (request.MoveNext() && DateTime.Now < end)
            {
                PlayerLoop.RunFrame();
                // The sleep gives the server task and the socket I/O time between frames.
                System.Threading.Thread.Sleep(5);
            }
        }

        [Fact]
        public void EachKindOfRequestPostsItsBodyAndReadsTheAnswer()
        {
            var sync = new HttpSynchronousRequest(_server.Url + "/login", "127.0.0.1", Encoding.UTF8.GetBytes("sync"), Headers(), 5, 5);
            // Start on the synchronous request blocks until the answer is read, so the asserts
            // need no frames.
            sync.Start();
            Assert.False(sync.HasError);
            Assert.Equal(200, sync.StatusCode);
            Assert.Equal("SYNC", Encoding.UTF8.GetString(sync.ByteStream.ToArray()));
            // Progress is exactly 1 once the blocking call has returned.
            Assert.Equal(1f, sync.Progress);

            var asyncRequest = new HttpAsynchronousRequest(_server.Url + "/applyChanges", "127.0.0.1", Encoding.UTF8.GetBytes("async"), Headers(), 5, 5);
            // Start on the asynchronous request only begins the request; RunUntilDone completes
            // it.
            asyncRequest.Start();
            RunUntilDone(asyncRequest);
            Assert.False(asyncRequest.HasError);
            Assert.Equal("ASYNC", Encoding.UTF8.GetString(asyncRequest.ByteStream.ToArray()));

            // This request takes no host argument and exposes its answer as Bytes rather than
            // ByteStream.
            var unity = new HttpUnityRequest(_server.Url + "/unity", Encoding.UTF8.GetBytes("www"), Headers(), 5);
            unity.Start();
            RunUntilDone(unity);
            Assert.False(unity.HasError);
            Assert.Equal("WWW", Encoding.UTF8.GetString(unity.Bytes));

            // Checked after all three requests finish. It shows each request reached the server
            // exactly once, in the order sent.
            Assert.Equal(new[] { "/login", "/applyChanges", "/unity" }, _paths.ToArray());
        }

        [Fact]
        public void AnErrorStatusOrARefusedConnectionIsAnError()
        {
            // The body content does not matter here, because the handler picks the status from the
            // path alone.
            var sync = new HttpSynchronousRequest(_server.Url + "/fail", "127.0.0.1", new byte[1], Headers(), 5, 5);
            sync.Start();
            Assert.True(sync.HasError);
            // The request is flagged as an error yet still reports the server's 500.
            Assert.Equal(500, sync.StatusCode);

            var asyncRequest = new HttpAsynchronousRequest(_server.Url + "/fail", "127.0.0.1", new byte[1], Headers(), 5, 5);
            asyncRequest.Start();
            RunUntilDone(asyncRequest);
            Assert.True(asyncRequest.HasError);
            Assert.Equal(500, asyncRequest.StatusCode);

            var unity = new HttpUnityRequest(_server.Url + "/fail", new byte[1], Headers(), 5);
            unity.Start();
            RunUntilDone(unity);
            Assert.True(unity.HasError);

            // With the listener closed, the port no longer accepts connections, so a request to
            // the same Url is refused and flagged as an error without any status.
            _server.Dispose();
            var refused = new HttpSynchronousRequest(_server.Url + "/login", "127.0.0.1", new byte[1], Headers(), 5, 5);
            refused.Start();
            Assert.True(refused.HasError);
        }
    }
}
