/*
 * Simulates a file-registration endpoint that accepts either headers or a JSON body and always
 * answers with a generated JSON record. ProcessRequest chooses the header path or the body path,
 * and both paths parse out a job id and a status code. ConstructResponse echoes that job id and
 * fills the rest with fresh random or time-based values. A parsing failure still produces a full
 * response body, with an empty job id and BadRequest.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using Core.Shared.DMPProxies.DMPv1.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.Shared.DMPProxies.Simulation.Handlers
{
    /// <summary>
    /// Json.NET's ToObject throws when any Required.Always property is missing or null, so
    /// Authorization, JobId, Extension and Name must all be present. Path and File may be left out.
    /// </summary>
    public class IncomingFilesPayload
    {
        [JsonProperty(Required = Required.Always)]
        public string Authorization { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string JobId { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string Extension { get; set; }

        [JsonProperty(Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty(Required = Required.Default)]
        public string Path { get; set; }

        [JsonProperty(Required = Required.Default)]
        public string File { get; set; }

        /// <summary>
        /// Writes one tab-indented line per field, with nulls shown as empty. File is left out of
        /// the text.
        /// </summary>
        public override string ToString()
        {
            return
                $"\tAuthorization = {Authorization ?? string.Empty}{Environment.NewLine}" +
                $"\tJobId = {JobId ?? string.Empty}{Environment.NewLine}" +
                $"\tExtension = {Extension ?? string.Empty}{Environment.NewLine}" +
                $"\tName = {Name ?? string.Empty}{Environment.NewLine}" +
                $"\tPath = {Path ?? string.Empty}";
        }
    }

    /// <summary>
    /// Accepts file registrations, either as headers only or as a JSON body, and answers with the
    /// job id that was sent plus made-up counters and the stored-file record the proxy reads.
    /// </summary>
    public class FilesRequestHandler : RequestHandler
    {
        public FilesRequestHandler(Action<string> displayMessage) : base(displayMessage) {}

        public override (HttpStatusCode, object) ProcessRequest(HttpListenerRequest request)
        {
            HttpStatusCode code;
            string response;

            // Only a request with no body and no headers at all throws. That exception is not
            // caught here and escapes to the caller.
            if (!request.HasEntityBody)
            {
                if (request.Headers.Count == 0)
                {
                    throw new InvalidOperationException("Incoming request neither had headers or a body,");
                }
                else
                {
                    // The header path succeeds even without a job id header. For example, headers
                    // with only Host give the success status and an empty job id in the response.
                    var (statusCode, parsedJobId) = ParseHeaders(request.Headers);
                    code = statusCode;
                    var jobId = parsedJobId;
                    response = ConstructResponse(jobId);
                }
            }
            else
            {
                var jObject = ExtractContentsFromBody(request);
                var (statusCode, parsedJobId) = ParseJsonMessage(jObject);
                code = statusCode;
                var jobId = parsedJobId;
                response = ConstructResponse(jobId);
            }

            return (code, response);
        }

        /// <summary>
        /// Only job_id (and JobId) comes from the request; date, file_count (0-99), group_id and
        /// session_id, and the stored file's Id, EntityId (0-99), StorageId and CreationDate that
        /// the offload proxy reads, are new on every call.
        /// </summary>
        private string ConstructResponse(string jobId)
        {
            // Anonymous member names become the JSON keys as written, so the body carries both
            // PascalCase and snake_case fields. The date string is formatted with the invariant
            // culture, so it does not vary with machine locale.
            var response = JsonConvert.SerializeObject(new
            {
                Id = Guid.NewGuid().ToString(),
                EntityId = new Random().Next(100),
                JobId = jobId,
                StorageId = Guid.NewGuid().ToString(),
                CreationDate = DateTime.UtcNow,
                date = $"{DateTime.UtcNow.ToString(CultureInfo.InvariantCulture)}",
                file_count = new Random().Next(100),
                group_id = Guid.NewGuid().ToString(),
                job_id = jobId,
                session_id = Guid.NewGuid().ToString(),
            });
            return response;
        }

        private (HttpStatusCode, string) ParseHeaders(NameValueCollection requestHeaders)
        {
            string messageToDisplay = $"Message received on the Files API:{Environment.NewLine}";
            string jobId = string.Empty;
            try
            {
                foreach (string key in requestHeaders.AllKeys)
                {
                    // Header names are compared in lower case, so "JobId", "JOBID" and "jobid" all
                    // match. Every header, matched or not, is added to the log text.
                    if (key.ToLowerInvariant() == "jobid") jobId = requestHeaders[key];
                    messageToDisplay += $"\t{key}: {requestHeaders[key]}{Environment.NewLine}";
                }
                DisplayMessage(messageToDisplay);
                return (SimulationBehavior.GetRegisterFileRequestResponse, jobId);
            }
            catch (Exception e)
            {
                ReportError(e);
                return (HttpStatusCode.BadRequest, string.Empty);
            }
        }

        private (HttpStatusCode, string) ParseJsonMessage(string contents)
        {
            try
            {
                // The cast fails for a JSON array or scalar, and deserialization fails for
                // non-JSON text or missing required fields. Each of these lands in the catch and
                // gives BadRequest.
                var incomingMessage = ((JObject)JsonConvert.DeserializeObject(contents)).ToObject<IncomingFilesPayload>();
                DisplayMessage($"Message received on the Files API:{Environment.NewLine}{incomingMessage}");
                return (SimulationBehavior.GetRegisterFileRequestResponse, incomingMessage.JobId);
            }
            catch (Exception e)
            {
                ReportError(e);
                return (HttpStatusCode.BadRequest, string.Empty);
            }
        }
    }
}
