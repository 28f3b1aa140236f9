/*
 * Runs an HttpListener on a free loopback port for one test and passes each request to a handler
 * on the thread pool. A background thread accepts requests until Dispose closes the listener;
 * handler exceptions become a 500 reply, and every response is closed afterwards. Reply writes a
 * UTF-8 body with its status, content type and length.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Shared
{
    /// <summary>
    /// A test's own HTTP server on 127.0.0.1: each request goes to the handler, which writes the reply.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        public string BaseUrl { get; }

        public LoopbackServer(Action<HttpListenerContext> handler)
        {
            // Port 0 makes the system pick a free port; the probe is stopped at once so
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            BaseUrl = $"http://127.0.0.1:{port}";
            // HttpListener prefixes must end with "/"; this one matches every path on the port.
            _listener.Prefixes.Add(BaseUrl + "/");
            _listener.Start();
            _thread = new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // Blocks until a request arrives; once Dispose closes the listener this
                        // throws and the thread ends.
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    // Each request runs on the thread pool, so a handler that holds its response
                    // open, like an event stream, does not stop others from being accepted.
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            handler(context);
                        }
                        catch (Exception e)
                        {
                            // The exception's message becomes the body of a 500 reply.
                            Reply(context, HttpStatusCode.InternalServerError, e.Message);
                        }
                        finally
                        {
                            // The response is always closed so the client sees the reply end;
                            // errors from closing are ignored.
                            try { context.Response.Close(); } catch (Exception) { }
                        }
                    });
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        public static void Reply(HttpListenerContext context, HttpStatusCode status, string body, string contentType = "application/json")
        {
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = contentType;
            // A null body is sent as empty; the length is counted in UTF-8 bytes, so "é" counts 2.
            var bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
