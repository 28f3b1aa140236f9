/*
 * Tests the DMP proxies against in-memory simulated entities and against the DMP code's own
 * request handlers served on a loopback listener. The tests cover listing projects, creating and
 * updating datasets, logging in with OAuth, mapping HTTP status codes to proxy exceptions, and
 * starting and stopping offload jobs. The SimulatedServer answers the token endpoint itself and
 * checks the bearer token only when RequiredToken is set. Its Entities object is the one its
 * handlers serve, so a test can compare what a proxy did with the stored state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Exceptions;
using Core.Shared.DMPProxies.Services;
using Core.Shared.DMPProxies.Simulation;
using Core.Shared.DMPProxies.Simulation.Handlers;
using Core.Shared.Utilities.Interfaces.Services;
using Core.Shared.Utilities.Services;
using Tests.Shared;
using Xunit;

namespace Core.Shared.DMPProxies.Tests
{
    public class DMPProxiesTests
    {
        private const string Token = "token";

        [Fact]
        public async Task SimulatedEntitiesListProjectsAndCreateAndUpdateADataset()
        {
            // Everything here runs in memory, with no server involved.
            IDMPEntities dmp = new SimulatedDMPEntities();

            var projects = await dmp.Projects.GetAllAsync(Token);
            var experiment = (await dmp.Experiments.GetByParentAsync(Token, projects.First().Id)).First();
            var workflow = (await dmp.Workflows.GetByParentAsync(Token, experiment.Id)).First();
            var step = (await dmp.Steps.GetByParentAsync(Token, workflow.Id)).First();
            var created = await dmp.Datasets.CreateDatasetAsync(Token, step.Id, new DatasetModel { Name = "run", Description = "first", GridId = "g1" });
            // The update sends only Id, GridId and Name; the later asserts expect Description to
            // keep its value "first" and ParentId to keep the step id.
            await dmp.Datasets.UpdateDatasetAsync(Token, new DatasetModel { Id = created.Id, GridId = "g2", Name = "renamed" });

            var stored = await dmp.Datasets.GetAsync(Token, created.Id);
            Assert.NotEmpty(projects);
            Assert.Equal(step.Id, stored.ParentId);
            Assert.Equal("g2", stored.GridId);
            Assert.Equal("run", stored.Name);
            Assert.Equal("first", stored.Description);
            Assert.Contains(stored, await dmp.Datasets.GetByParentAsync(Token, step.Id));
        }

        /// <summary>
        /// The simulated server: the DMP code's own request handlers behind the test's listener.
        /// </summary>
        private sealed class SimulatedServer : IDisposable
        {
            /// <summary>
            /// Shared with the entity handlers, so the tests read the server's state directly.
            /// </summary>
            public SimulatedDMPEntities Entities { get; } = new SimulatedDMPEntities();
            public List<string> Jobs { get; } = new List<string>();
            public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();
            /// <summary>
            /// When RequiredToken is null, no Authorization check is made; when it is set, the
            /// token endpoint returns it as the access token.
            /// </summary>
            public string RequiredToken { get; set; }
            private LoopbackServer Server { get; }
            public string BaseUrl => Server.BaseUrl;

            public SimulatedServer()
            {
                var handlers = new Dictionary<string, RequestHandler>
                {
                    { "/api/entity/api/projects", new EntitiesHandler(Entities, EntityTypes.Project, null) },
                    { "/api/entity/api/datasets", new EntitiesHandler(Entities, EntityTypes.Dataset, null) },
                    { "/api/entity/api/activities", new OldActivitiesHandler(null) },
                    { "/offload/jobs", new JobsRequestHandler(null, Jobs) },
                };
                Server = new LoopbackServer(context =>
                {
                    Requests.Enqueue(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                    // The token endpoint is answered before the bearer check, because a login
                    // request has no token yet.
                    if (context.Request.Url.AbsolutePath == "/auth/token")
                    {
                        var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
                        // The login succeeds only for this exact grant type, client id, user name
                        // and password; anything else gets invalid_grant.
                        var valid = form["grant_type"] == "password" && form["client_id"] == "acquisition" && form["username"] == "operator" && form["password"] == "secret";
                        LoopbackServer.Reply(context, valid ? HttpStatusCode.OK : HttpStatusCode.Unauthorized, valid
                            ? "{\"access_token\": \"" + RequiredToken + "\", \"expires_in\": 300, \"refresh_token\": \"r1\", \"refresh_expires_in\": 1800}"
                            : "{\"error\": \"invalid_grant\", \"error_description\": \"Invalid user credentials\"}");
                        return;
                    }

                    // Any other request must carry "Bearer " followed by RequiredToken, or it is
                    // answered with 401 and an empty body.
                    if (RequiredToken != null && context.Request.Headers["Authorization"] != "Bearer " + RequiredToken)
                    {
                        LoopbackServer.Reply(context, HttpStatusCode.Unauthorized, string.Empty);
                        return;
                    }

                    // The handler is found by path prefix, in the dictionary's order; a path that
                    // matches no key makes First throw.
                    var handler = handlers.First(x => context.Request.Url.AbsolutePath.StartsWith(x.Key)).Value;
                    var (code, body) = handler.ProcessRequest(context.Request);
                    LoopbackServer.Reply(context, code, (string)body);
                });
            }

            public void Dispose() => Server.Dispose();
        }

        /// <summary>
        /// The entity service is expected under /api/entity on the test server.
        /// </summary>
        private static DMPEntitiesProxy CreateProxy(string baseUrl) =>
            new DMPEntitiesProxy(new DMPEntityFactory(new DMPHttpClient(), EntitySettingsBuilder.Build(baseUrl + "/api/entity", baseUrl + "/storage")));

        [Fact]
        public async Task HttpProxiesListProjectsAndCreateAndUpdateADatasetOnTheServer()
        {
            using (var server = new SimulatedServer())
            {
                var proxy = CreateProxy(server.BaseUrl);
                var step = (await server.Entities.Steps.GetAllAsync(Token)).First();
                ((IDMPDatasetsAdvanced)server.Entities.Datasets).SimulateAthenaDescriptionBehavior = true;

                var projects = await proxy.Projects.GetAllAsync(Token);
                var project = await proxy.Projects.GetAsync(Token, projects.Last().Id);
                var created = await proxy.Datasets.CreateDatasetAsync(Token, step.Id, new DatasetModel { Name = "run", Description = "kept", SampleId = "s1" });
                // The changed GridId is sent by the update, which the asserts below expect as a
                // PATCH to /api/entity/api/activities/{id}.
                created.GridId = "g7";
                await proxy.Datasets.UpdateDatasetAsync(Token, created);

                Assert.Equal((await server.Entities.Projects.GetAllAsync(Token)).Select(x => x.Name), projects.Select(x => x.Name));
                Assert.Equal(projects.Last().Name, project.Name);
                Assert.Equal("kept", created.Description);
                Assert.Contains("PATCH /api/entity/api/activities/" + created.Id, server.Requests);
                var stored = await server.Entities.Datasets.GetAsync(Token, created.Id);
                Assert.Equal(step.Id, stored.ParentId);
                Assert.Equal("s1", stored.SampleId);
                Assert.Equal("g7", stored.GridId);
                Assert.Contains(created.Id, (await proxy.Datasets.GetByParentAsync(Token, step.Id)).Select(x => x.Id));
                // Projects have no parent, so asking for them by parent is expected to throw
                // NotSupportedException.
                await Assert.ThrowsAsync<NotSupportedException>(() => proxy.Projects.GetByParentAsync(Token, "1"));
            }
        }

        [Fact]
        public async Task OperatorLogsInAndListsProjectsWithTheAccessToken()
        {
            using (var server = new SimulatedServer { RequiredToken = "access-1" })
            {
                var login = new OAuthClient(new HttpClient(), new AuthConfig { ClientId = "acquisition", AuthorizationUrl = server.BaseUrl + "/auth/token" });
                var proxy = CreateProxy(server.BaseUrl);

                var refused = await login.GetAccessTokenAsync("operator", "wrong");
                var tokens = await login.GetAccessTokenAsync("operator", "secret");

                Assert.True(refused.IsFailure);
                // A refused login is marked as not retryable, and its error is the server's
                // error_description.
                Assert.False(refused.CanBeRetried);
                Assert.Equal("Invalid user credentials", refused.Error);
                Assert.True(tokens.Value.IsAuthorized);
                Assert.Equal(300, tokens.Value.AccessToken.ExpireInSeconds);
                Assert.Equal("r1", tokens.Value.RefreshToken.Value);
                Assert.NotEmpty(await proxy.Projects.GetAllAsync(tokens.Value.AccessToken.Value));
                // Any token other than RequiredToken gets 401, which the proxy turns into
                // DMPAuthorizationException.
                await Assert.ThrowsAsync<DMPAuthorizationException>(() => proxy.Projects.GetAllAsync(Token));
            }
        }

        [Fact]
        public async Task HttpErrorsComeBackAsTheProxyErrors()
        {
            using (var server = new SimulatedServer())
            {
                var proxy = CreateProxy(server.BaseUrl);
                try
                {
                    // The status codes are expected to map as follows: 401 gives
                    // DMPAuthorizationException, 400 gives DMPBadRequestException and 503 gives
                    // HttpRequestException. The finally block restores OK because this setting is
                    // static.
                    SimulationBehavior.GetProjectsRequestResponse = HttpStatusCode.Unauthorized;
                    await Assert.ThrowsAsync<DMPAuthorizationException>(() => proxy.Projects.GetAllAsync(Token));
                    SimulationBehavior.GetProjectsRequestResponse = HttpStatusCode.BadRequest;
                    await Assert.ThrowsAsync<DMPBadRequestException>(() => proxy.Projects.GetAllAsync(Token));
                    SimulationBehavior.GetProjectsRequestResponse = HttpStatusCode.ServiceUnavailable;
                    await Assert.ThrowsAsync<HttpRequestException>(() => proxy.Projects.GetAllAsync(Token));
                }
                finally
                {
                    SimulationBehavior.GetProjectsRequestResponse = HttpStatusCode.OK;
                }
            }
        }

        [Fact]
        public async Task OffloadProxyStartsAndStopsAJobAndAnUnknownJobFails()
        {
            using (var server = new SimulatedServer())
            {
                var offload = new DMPOffloadProxy(server.BaseUrl + "/offload", new DMPHttpClient());

                // The dataset id is passed as a number here, unlike the string ids used elsewhere.
                var jobId = await offload.StartJobAsync(42, new[] { "thumbnails" }, Token);
                Assert.Equal(new[] { jobId }, server.Jobs);
                await offload.StopJobAsync(jobId, Token);
                Assert.Empty(server.Jobs);

                // Stopping a job that is already stopped is expected to fail with
                // HttpRequestException.
                await Assert.ThrowsAsync<HttpRequestException>(() => offload.StopJobAsync(jobId, Token));
                // An empty job id returns without error. The request count of 3 (start, stop,
                // failed stop) shows that it sent no request.
                await offload.StopJobAsync(string.Empty, Token);
                Assert.Equal(3, server.Requests.Count);
            }
        }
    }
}
