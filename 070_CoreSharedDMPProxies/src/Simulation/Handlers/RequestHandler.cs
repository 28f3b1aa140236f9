using System;
using System.IO;
using System.Net;
using System.Text;

namespace Core.Shared.DMPProxies.Simulation.Handlers
{
    /// <summary>
    /// One endpoint of the simulated data-management server. The server hands each request to its
    /// handler and writes back the status and body (a JSON string or a FileContent) it returns.
    /// </summary>
    public abstract class RequestHandler
    {
        protected Action<string> DisplayMessage { get; }

        protected RequestHandler(Action<string> displayMessage)
        {
            DisplayMessage = displayMessage ?? (_ => { });
        }

        public abstract (HttpStatusCode, object) ProcessRequest(HttpListenerRequest request);

        protected static string ExtractContentsFromBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        protected void ReportError(Exception exception)
        {
            DisplayMessage($"Error: {exception.Message}{Environment.NewLine}{exception}");
        }
    }
}
