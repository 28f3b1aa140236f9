/*
 * Accepts every request on this endpoint, whatever its method or URL, logs the caller and
 * endpoint, and returns 202 Accepted with an empty body.
 */
using System;
using System.Net;
using System.Text;

namespace Core.Shared.DMPProxies.Simulation.Handlers
{
    public class OldActivitiesHandler : RequestHandler
    {
        public OldActivitiesHandler(Action<string> displayMessage) : base(displayMessage) { }

        public override (HttpStatusCode, object) ProcessRequest(HttpListenerRequest request)
        {
            var url = request.RawUrl;
            var remote = request.RemoteEndPoint;
            StringBuilder messageToDisplay = new StringBuilder();
            messageToDisplay.Append($"Client: {remote}{Environment.NewLine}");
            messageToDisplay.Append($"Requested Endpoint: {request.HttpMethod} {url}{Environment.NewLine}");
            messageToDisplay.Append($"Response Code: {HttpStatusCode.Accepted}{Environment.NewLine}");
            DisplayMessage(messageToDisplay.ToString());

            return (HttpStatusCode.Accepted, string.Empty);
        }
    }
}
