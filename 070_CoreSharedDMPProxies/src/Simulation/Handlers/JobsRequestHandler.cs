/*
 * Simulates a jobs API that creates jobs on POST and deletes them on DELETE. Created job ids are
 * kept in a list that is shared with whoever constructed the handler. A POST parses the body into
 * a JobModel, builds a JobModelResponse with a fresh id and adds that id to the list. A DELETE
 * looks up the last path segment in the same list, so a job can only be removed after it was
 * created through this handler or added to the list by the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Core.Shared.DMPProxies.DMPv1.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.Shared.DMPProxies.Simulation.Handlers
{
    public class JobsRequestHandler : RequestHandler
    {
        public JobsRequestHandler(Action<string> displayMessage, List<string> registeredJobs) : base(displayMessage) 
        {
            RegisteredJobs = registeredJobs;
        }

        /// <summary>
        /// The constructor stores the caller's list itself, not a copy, so adds and removes here
        /// are visible to the code that passed it in.
        /// </summary>
        public List<string> RegisteredJobs { get; }
        public override (HttpStatusCode, object) ProcessRequest(HttpListenerRequest request)
        {
            string response;
            HttpStatusCode code;
            switch (request.HttpMethod)
            {
                case "POST":
                    (code, response) = HandlePost(request);
                    break;
                case "DELETE":
                    (code, response) = HandleDelete(request);
                    break;
                default:
                    // Any method other than POST or DELETE throws instead of returning an error
                    // status.
                    throw new NotImplementedException("Received unknown HttpMethod: " + request.HttpMethod);
            }
            return (code, response);
        }

        private (HttpStatusCode, string) HandlePost(HttpListenerRequest request)
        {
            var contents = ExtractContentsFromBody(request);
            var (code, entityId, entityType) = ParseJsonMessage(contents);
            // ConstructResponse runs even when parsing failed. A bad body therefore still returns
            // a job, with EntityId -1 and type Unknown, and its id is registered.
            var response = ConstructResponse(entityId, entityType);

            return (code, response);
        }

        private (HttpStatusCode, string) HandleDelete(HttpListenerRequest request)
        {
            string response = string.Empty;
            // The job id is the text after the last slash. For "/jobs/abc" it is "abc", but
            // "/jobs/abc/" gives an empty string and so a 404.
            var jobId = request.Url.LocalPath.Split('/').Last();
            DisplayMessage("Message received on the Jobs DELETE API for job:" + Environment.NewLine +
                           "\t" + jobId);
            HttpStatusCode code;
            if (RegisteredJobs.Contains(jobId))
            {
                RegisteredJobs.Remove(jobId);
                code = HttpStatusCode.NoContent;
                DisplayMessage($"Job with id {jobId} was stopped");
            }
            else
            {
                code = HttpStatusCode.NotFound;
                // The 404 body has a fixed shape with placeholder values. Only status matches the
                // returned code.
                response = JsonConvert.SerializeObject(new
                {
                    type = "DummyType",
                    title = "DummyTitle",
                    status = 404,
                    detail = "DummyDetail",
                    instance = "DummyInstance"
                });
                DisplayMessage($"Job with Id {jobId} was not found in Job administration");
            }
            return (code, response);
        }

        private (HttpStatusCode, int, EntityTypes) ParseJsonMessage(string contents)
        {
            try
            {
                var incomingMessage = ((JObject)JsonConvert.DeserializeObject(contents)).ToObject<JobModel>();
                DisplayMessage($"Message received on the Jobs POST API:{Environment.NewLine}{incomingMessage}");
                return (HttpStatusCode.Created, incomingMessage.EntityId, incomingMessage.EntityType);
            }
            catch (Exception e)
            {
                ReportError(e);
                return (HttpStatusCode.BadRequest, -1, EntityTypes.Unknown);
            }
        }

        private string ConstructResponse(int entityId, EntityTypes entityType)
        {
            var jobModel = new JobModelResponse
            {
                CreationDate = DateTime.UtcNow,
                UpdateDate = DateTime.UtcNow,
                EndDate = DateTime.UtcNow,
                EntityId = entityId,
                EntityType = entityType,
                Id = Guid.NewGuid().ToString(),
                Status = JobStatus.Created,
                Type = JobTypes.Offload
            };
            var response = JsonConvert.SerializeObject(jobModel);
            // The new id is registered after serialization, and a later DELETE with this id
            // returns NoContent exactly once.
            RegisteredJobs.Add(jobModel.Id);
            return response;
        }
    }
}
