/*
 * Answers simulated entity requests from an HttpListener by reading from an IDMPEntities store and
 * returning a JSON string or file object with a status code. The Type given at construction picks
 * one case of the switch in ProcessRequest, and the last URL segment decides between a single-item
 * lookup and a list. Each branch blocks on the store's task with .Result, logs what it returns
 * through DisplayMessage, and takes its status code from SimulationBehavior. Dataset requests can
 * also carry a JSON body, which GetDatasetContents reads for PATCH and POST.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using System.Threading;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Newtonsoft.Json;

namespace Core.Shared.DMPProxies.Simulation.Handlers
{
    public class EntitiesHandler : RequestHandler
    {
        /// <summary>
        /// The same literal is passed as the token argument on every store call, so the store sees
        /// one fixed token whatever the incoming request carries.
        /// </summary>
        private const string Token = "Token";

        /// <summary>
        /// Store that every case reads from. It is set once in the constructor and is never
        /// replaced.
        /// </summary>
        private IDMPEntities DMPEntities { get; }

        /// <summary>
        /// Selects the switch case used for every request this instance handles. It is publicly
        /// settable, so changing it redirects later requests to a different collection.
        /// </summary>
        public EntityTypes Type { get; set; }

        /// <summary>
        /// Returns the status and body for one request. The status code comes from
        /// SimulationBehavior per entity kind, and the body is the serialized entity or list. An
        /// unrecognised Type yields BadRequest with an empty body, and any exception from the store
        /// surfaces through .Result as an AggregateException, because nothing here catches it.
        /// </summary>
        public override (HttpStatusCode, object) ProcessRequest(HttpListenerRequest request)
        {
            HttpStatusCode code;
            object response;

            switch (Type)
            {
                case EntityTypes.Project:
                    // Segments.Last() is the final path piece, so "/api/projects" gives "projects"
                    // and a list, while "/api/projects/abc" gives "abc" and a single lookup. A
                    // trailing slash ("projects/") still contains the word, and an id that happens
                    // to contain "projects" is also treated as a list request.
                    string pattern = request.Url.Segments.Last();
                    if (!pattern.Contains("projects"))
                    {
                        var project = DMPEntities.Projects.GetAsync(Token, pattern).Result;
                        response = ConstructResponse(request, entity: project);
                        code = SimulationBehavior.GetProjectsRequestResponse;
                    }
                    else
                    {
                        var projects = DMPEntities.Projects.GetAllAsync(Token).Result;
                        response = ConstructResponse(request, entities: projects);
                        code = SimulationBehavior.GetProjectsRequestResponse;
                    }

                    break;

                case EntityTypes.Experiment:
                    string item = request.Url.Segments.Last();
                    if (!item.Contains("experiments"))
                    {
                        var experiment = DMPEntities.Experiments.GetAsync(Token, item).Result;
                        response = ConstructResponse(request, entity: experiment);
                        code = SimulationBehavior.GetExperimentsRequestResponse;
                    }
                    else
                    {
                        // The parent id comes from the query string, not the path. If projectId is
                        // absent it is null and is passed to the store unchanged.
                        string projectId = request.QueryString["projectId"];
                        var experiments = DMPEntities.Experiments.GetByParentAsync(Token, projectId).Result;
                        response = ConstructResponse(request, experiments);
                        code = SimulationBehavior.GetExperimentsRequestResponse;
                    }

                    break;

                case EntityTypes.Workflow:
                    string experimentId = request.Url.Segments.Last();
                    if (!experimentId.Contains("workflows"))
                    {
                        var workflow = DMPEntities.Workflows.GetAsync(Token, experimentId).Result;
                        response = ConstructResponse(request, entity: workflow);
                        code = SimulationBehavior.GetWorkflowsRequestResponse;
                    }
                    else
                    {
                        string secondValue = request.QueryString["experimentId"];
                        var workflows = DMPEntities.Workflows.GetByParentAsync(Token, secondValue).Result;
                        response = ConstructResponse(request, workflows);
                        code = SimulationBehavior.GetWorkflowsRequestResponse;
                    }

                    break;

                case EntityTypes.Step:
                    string workflowId = request.Url.Segments.Last();
                    if (!workflowId.Contains("steps"))
                    {
                        var step = DMPEntities.Steps.GetAsync(Token, workflowId).Result;
                        response = ConstructResponse(request, entity: step);
                        code = SimulationBehavior.GetStepsRequestResponse;
                    }
                    else
                    {
                        string units = request.QueryString["workflowId"];
                        var steps = DMPEntities.Steps.GetByParentAsync(Token, units).Result;
                        response = ConstructResponse(request, entities: steps);
                        code = SimulationBehavior.GetStepsRequestResponse;
                    }

                    break;

                case EntityTypes.Dataset:
                    string stepId = request.Url.Segments.Last();
                    if (!stepId.Contains("datasets"))
                    {
                        // Only GET and PATCH do work on a single dataset. Any other method gets an
                        // empty body but the same dataset status code.
                        if (request.HttpMethod == "GET")
                        {
                            var dataset = DMPEntities.Datasets.GetAsync(Token, stepId).Result;
                            response = ConstructResponse(request, entity: dataset);
                            code = SimulationBehavior.GetDatasetsRequestResponse;
                        }
                        else if (request.HttpMethod == "PATCH")
                        {
                            // The body must match DatasetModel exactly, because unknown JSON
                            // members make deserialization throw. The update call's task is not
                            // waited on, so the log and response do not depend on its outcome.
                            var dataset = GetDatasetContents<DatasetModel>(request);
                            DMPEntities.Datasets.UpdateDatasetAsync(Token, dataset);
                            response = string.Empty;
                            ShowReturnedEntities(request, entity: dataset);
                            code = SimulationBehavior.GetDatasetsRequestResponse;
                        }
                        else
                        {
                            response = string.Empty;
                            code = SimulationBehavior.GetDatasetsRequestResponse;
                        }

                    }
                    else if (stepId.Contains("datasets") && request.HttpMethod == "POST")
                    {
                        var dataset = GetDatasetContents<DatasetWithParentModel>(request);
                        // The parent step id is taken from the posted body's StepId, not from the
                        // URL or the query string.
                        var newDataset = DMPEntities.Datasets.CreateDatasetAsync(Token, dataset.StepId, dataset).Result;
                        response = ConstructResponse(request, entity: newDataset);
                        code = SimulationBehavior.GetDatasetsRequestResponse;
                    }
                    else
                    {
                        // An absent stepId query value reaches the store as null.
                        string tags = request.QueryString["stepId"];
                        var datasets = DMPEntities.Datasets.GetByParentAsync(Token, tags).Result;
                        response = ConstructResponse(request, entities: datasets);
                        code = SimulationBehavior.GetDatasetsRequestResponse;
                    }

                    break;

                case EntityTypes.File:
                    string datasetId = request.Url.Segments.Last();
                    // File requests reuse the dataset status code in every branch. Only the
                    // collection branch reads from the Files store, filtered by the datasetId
                    // query value.
                    if (!datasetId.Contains("files"))
                    {
                        if (request.HttpMethod == "GET")
                        {
                            var dataset = DMPEntities.Datasets.GetAsync(Token, datasetId).Result;
                            response = ConstructResponse(request, entity: dataset);
                            code = SimulationBehavior.GetDatasetsRequestResponse;
                        }
                        else
                        {
                            response = string.Empty;
                            code = SimulationBehavior.GetDatasetsRequestResponse;
                        }
                    }
                    else
                    {
                        string tags = request.QueryString["datasetId"];
                        var files = DMPEntities.Files.GetByParentAsync(Token, tags).Result;
                        response = ConstructResponse(request, entities: files);
                        code = SimulationBehavior.GetDatasetsRequestResponse;
                    }

                    break;

                case EntityTypes.Grid:
                    string sasToken = request.Url.Segments.Last();
                    // sampleId is read before branching, but it only matters for a collection URL.
                    // There, a blank or whitespace value falls back to all grids.
                    string parent = request.QueryString["sampleId"];
                    if (!sasToken.Contains("grids"))
                    {
                        var grid = DMPEntities.Grids.GetAsync(Token, sasToken).Result;
                        response = ConstructResponse(request, entity: grid);
                    }
                    else if (!string.IsNullOrWhiteSpace(parent))
                    {
                        var grids = DMPEntities.Grids.GetByParentAsync(Token, parent).Result;
                        response = ConstructResponse(request, entities: grids);
                    }
                    else
                    {
                        var grids = DMPEntities.Grids.GetAllAsync(Token).Result;
                        response = ConstructResponse(request, entities: grids);
                    }

                    // Set once after the three grid branches, because all of them share the same
                    // status code.
                    code = SimulationBehavior.GetGridsRequestResponse;

                    break;

                case EntityTypes.Sample:
                    string keyName = request.Url.Segments.Last();
                    if (!keyName.Contains("samples"))
                    {
                        var sample = DMPEntities.Samples.GetAsync(Token, keyName).Result;
                        response = ConstructResponse(request, entity: sample);
                        code = SimulationBehavior.GetSamplesRequestResponse;
                    }
                    else
                    {
                        // Sample lists have no parent filter, so the collection URL always returns
                        // every sample.
                        var samples = DMPEntities.Samples.GetAllAsync(Token).Result;
                        response = ConstructResponse(request, entities: samples);
                        code = SimulationBehavior.GetSamplesRequestResponse;
                    }

                    break;

                case EntityTypes.Property:
                    // Properties do no store lookup. They only log the request and return an empty
                    // body.
                    response = ConstructPropertiesResponse(request);
                    code = SimulationBehavior.GetPropertiesRequestResponse;
                    break;

                case EntityTypes.Thumbnail:
                    // No collection check is made here, so the last segment is always used as the
                    // thumbnail key, whatever it contains.
                    var location = request.Url.Segments.Last();
                    var thumbnail = DMPEntities.Thumbnails.GetAsync(Token, location).Result;

                    response = ConstructFileResponse(request, thumbnail);
                    code = SimulationBehavior.GetThumbnailsRequestResponse;
                    break;

                default:
                    code = HttpStatusCode.BadRequest;
                    response = string.Empty;
                    break;
            }

            // Thread.Sleep takes milliseconds, so a delay of 500 holds every response, including
            // BadRequest, for half a second after the work is done.
            if (SimulationBehavior.ConnectionDelay > 0) Thread.Sleep(SimulationBehavior.ConnectionDelay);
            return (code, response);
        }

        public EntitiesHandler(IDMPEntities dmpEntities, EntityTypes type, Action<string> displayMessage) : base(
            displayMessage)
        {
            DMPEntities = dmpEntities;
            Type = type;
        }

        /// <summary>
        /// When entities is non-null the list is serialized and entity is ignored. Otherwise entity
        /// is serialized, and a null entity becomes the JSON text "null". Both are logged first.
        /// </summary>
        private string ConstructResponse<T>(HttpListenerRequest request, System.Collections.Generic.IEnumerable<T> entities = null, T entity = null) where T : EntityBaseModel
        {
            ShowReturnedEntities(request, entities, entity);

            // ReSharper disable once PossibleMultipleEnumeration
            if (entities == null) return JsonConvert.SerializeObject(entity);

            return JsonConvert.SerializeObject(entities);
        }

        private string ConstructPropertiesResponse(HttpListenerRequest request)
        {
            // Only the caller and endpoint are logged, with no entity names, because nothing is
            // looked up for properties.
            StringBuilder messageToDisplay = new StringBuilder();
            messageToDisplay.AppendLine($"Client: {request.RemoteEndPoint}");
            messageToDisplay.AppendLine($"Requested Endpoint: {request.HttpMethod} {request.RawUrl}");
            DisplayMessage(messageToDisplay.ToString());

            return string.Empty;
        }

        /// <summary>
        /// Returns a FileContent object rather than a JSON string, so the thumbnail bytes reach the
        /// caller of ProcessRequest as raw data.
        /// </summary>
        private object ConstructFileResponse(HttpListenerRequest request, ThumbnailModel thumbnail)
        {
            var url = request.RawUrl;
            var remote = request.RemoteEndPoint;
            StringBuilder messageToDisplay = new StringBuilder();
            messageToDisplay.AppendLine($"Client: {remote}");
            messageToDisplay.AppendLine($"Requested Endpoint: {request.HttpMethod} {url}");
            string fileName = null;
            if (thumbnail != null)
            {
                // FileName and size are only set when a thumbnail was found; otherwise FileName
                // and Bytes stay null and FileFormat is Unknown.
                fileName = $"thumbnail{thumbnail.FileFormat.ToFileExtension()}";
                messageToDisplay.AppendLine($"Returning file: {fileName} with size {thumbnail.Bytes.Length}");
            }
            DisplayMessage(messageToDisplay.ToString());

            return new FileContent
            {
                FileName = fileName,
                FileFormat = thumbnail?.FileFormat ?? FileFormat.Unknown,
                Bytes = thumbnail?.Bytes
            };
        }

        /// <summary>
        /// Builds one log block with the client, method and URL, then the returned names. The list
        /// names are written one line per group produced by Partition(10), comma separated,
        /// followed by the single entity's name when one is given.
        /// </summary>
        private void ShowReturnedEntities<T>(HttpListenerRequest request, System.Collections.Generic.IEnumerable<T> entities = null, T entity = null) where T : EntityBaseModel
        {
            var url = request.RawUrl;
            var remote = request.RemoteEndPoint;
            StringBuilder messageToDisplay = new StringBuilder();
            messageToDisplay.Append($"Client: {remote}{Environment.NewLine}");
            messageToDisplay.Append($"Requested Endpoint: {request.HttpMethod} {url}{Environment.NewLine}");
            messageToDisplay.Append($"Returned Entities:{Environment.NewLine}");
            if (entities != null)
            {
                foreach (var subEntities in entities.Partition(10))
                {
                    messageToDisplay.Append(subEntities.Select(x => x.Name).ToDelimitedString(", ") + Environment.NewLine);
                }
            }

            if (entity != null)
            {
                messageToDisplay.Append($"{entity.Name}{Environment.NewLine}");
            }

            DisplayMessage(messageToDisplay.ToString());
        }

        /// <summary>
        /// Reads the whole body as UTF-8 and disposes the request stream, so the body can be read
        /// only once per request. MissingMemberHandling.Error makes Json.NET throw on any JSON
        /// property that T does not declare.
        /// </summary>
        private static T GetDatasetContents<T>(HttpListenerRequest request) where T : DatasetModel
        {
            string jObject;
            using (var body = request.InputStream)
            {
                using (var reader = new StreamReader(body, Encoding.UTF8))
                {
                    jObject = reader.ReadToEnd();
                }
            }
            return JsonConvert.DeserializeObject<T>(jObject, new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error });
        }

    }

    /// <summary>
    /// Body object for thumbnail responses. When no thumbnail was found, FileName and Bytes are
    /// null and FileFormat is Unknown.
    /// </summary>
    public class FileContent
    {
        public string FileName { get; set; }
        public FileFormat FileFormat { get; set; }
        public byte[] Bytes { get; set; }
    }
}
