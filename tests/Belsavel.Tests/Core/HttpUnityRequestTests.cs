// C5: an HTTP request through HttpUnityRequest (the engine's WWW) to a local listener, and its error path.
using System;
using System.Text;
using Belsavel.Core.API;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class HttpUnityRequestTests : IDisposable
    {
        private readonly LocalHttpServer _server;

        public HttpUnityRequestTests()
        {
            PlayerLoop.Reset();
            _server = new LocalHttpServer((string path, byte[] body, out int status) =>
            {
                status = path == "/fail" ? 500 : 200;
                return Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).ToUpperInvariant());
            });
        }

        public void Dispose()
        {
            _server.Dispose();
            PlayerLoop.Reset();
        }

        [Fact]
        public void PostsItsBodyAndReadsTheAnswerOrTheError()
        {
            var unity = new HttpUnityRequest(_server.Url + "/unity", Encoding.UTF8.GetBytes("www"), HttpRequestTests.Headers(), 5);
            unity.Start();
            HttpRequestTests.RunUntilDone(unity);
            Assert.False(unity.HasError);
            Assert.Equal("WWW", Encoding.UTF8.GetString(unity.Bytes));

            var failing = new HttpUnityRequest(_server.Url + "/fail", new byte[1], HttpRequestTests.Headers(), 5);
            failing.Start();
            HttpRequestTests.RunUntilDone(failing);
            Assert.True(failing.HasError);
        }
    }
}
