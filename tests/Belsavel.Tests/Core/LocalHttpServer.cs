// A small HTTP listener on 127.0.0.1 for the tests: each request's path and body go to the handler,
// which answers a status code and a body.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Belsavel.Tests.Core
{
    public sealed class LocalHttpServer : IDisposable
    {
        /// <summary>
        /// The handler returns the response body and reports the status through the out parameter.
        /// </summary>
        public delegate byte[] Handler(string path, byte[] body, out int statusCode);

        private readonly HttpListener _listener = new HttpListener();
        private readonly Handler _handler;

        public string Url { get; private set; }

        public LocalHttpServer(Handler handler)
        {
            _handler = handler;
            // Binding port 0 makes the OS pick a free loopback port. The probe is stopped right
            // away so HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            // HttpListener prefixes must end in "/". This one prefix covers every path under the
            // port.
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            // Serving runs on the thread pool, so the constructor returns once the listener has
            // started and tests can send requests at once.
            Task.Run(Serve);
        }

        /// <summary>
        /// Handles one request at a time. When Dispose closes the listener, GetContextAsync throws
        /// and the loop returns.
        /// </summary>
        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                var body = new MemoryStream();
                // The whole request body is read before the handler sees it.
                context.Request.InputStream.CopyTo(body);
                int status;
                byte[] answer = _handler(context.Request.Url.AbsolutePath, body.ToArray(), out status);
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                // Closing the response sends it to the client and frees the connection.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
