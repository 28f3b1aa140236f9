/*
 * Exercises the machine-learning web service client against an in-process loopback HTTP server
 * that plays the server side. MLServer records each request as "METHOD path?query" and each value
 * of the Licenses header, then answers from a fixed table of routes. Any path not in the table
 * gets a 500 with an ErrorMessage header. The tests compare the recorded requests with the
 * expected ones, check how replies become results, and check how error replies become exceptions;
 * each test builds its own MLServer, so the queues start empty.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MLWS.Exceptions;
using MLWS.Models;
using Tests.Shared;
using Xunit;

namespace MLWS.Tests
{
    public class WebServiceTests
    {
        private sealed class MLServer : IDisposable
        {
            public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();
            public ConcurrentQueue<string> LicenceHeaders { get; } = new ConcurrentQueue<string>();
            private LoopbackServer Server { get; }
            public WebService Client { get; }

            public MLServer()
            {
                Server = new LoopbackServer(context =>
                {
                    var request = context.Request;
                    // PathAndQuery keeps the query as the client sent it, so the test sees the
                    // client's encoding, e.g. "dev 1" arriving as "dev+1".
                    Requests.Enqueue(request.HttpMethod + " " + request.Url.PathAndQuery);
                    LicenceHeaders.Enqueue(request.Headers["Licenses"]);
                    switch (request.Url.AbsolutePath)
                    {
                        case "/api/v1/version":
                            LoopbackServer.Reply(context, HttpStatusCode.OK, "{\"Version\": \"2.1\"}");
                            break;
                        case "/api/v1/classes/models":
                            // Echoing class_name into the first model name proves the parameter
                            // arrived: asking for "fib" yields ["fib-1", "b"].
                            LoopbackServer.Reply(context, HttpStatusCode.OK, "{\"Models\": [\"" + request.QueryString["class_name"] + "-1\", \"b\"]}");
                            break;
                        case "/api/v1/classes/all":
                            LoopbackServer.Reply(context, HttpStatusCode.OK, "[{\"Models\": [{\"Name\": \"m1\"}, {\"Name\": \"m2\"}]}]");
                            break;
                        case "/api/v1/configuration/device":
                            LoopbackServer.Reply(context, HttpStatusCode.OK, "{\"Success\": 1}");
                            break;
                        case "/api/v1/models":
                            // Three models: a promoted "boxes" model, a non-promoted factory
                            // "boxes" model and a promoted "mask" model; the licence test depends
                            // on this mix.
                            LoopbackServer.Reply(context, HttpStatusCode.OK,
                                "[{\"Name\": \"detector\", \"OutputType\": \"boxes\", \"IsPromoted\": true}, " +
                                "{\"Name\": \"factory-detector\", \"OutputType\": \"boxes\", \"IsFactoryModel\": true}, " +
                                "{\"Name\": \"segmenter\", \"OutputType\": \"mask\", \"IsPromoted\": true}]");
                            break;
                        case "/api/v1/models/upload":
                            LoopbackServer.Reply(context, HttpStatusCode.BadRequest, "{\"Message\": \"not a model archive\"}");
                            break;
                        default:
                            // The message travels in a response header with an empty body, and the
                            // error test expects the client to surface that header text as the
                            // exception message.
                            context.Response.AddHeader("ErrorMessage", "training is busy");
                            LoopbackServer.Reply(context, HttpStatusCode.InternalServerError, string.Empty);
                            break;
                    }
                });
                var port = new Uri(Server.BaseUrl).Port;
                Client = new WebService("127.0.0.1", port);
            }

            public void Dispose() => Server.Dispose();
        }

        [Fact]
        public async Task ClientBuildsItsRequestsAndParsesTheAnswers()
        {
            using (var server = new MLServer())
            {
                Assert.Equal("2.1", await server.Client.GetVersionAsync());
                Assert.Equal(new[] { "fib-1", "b" }, await server.Client.ListClassModelsAsync("fib"));
                var deviceClass = Assert.Single(await server.Client.ListClassesWithModelsAsync());
                // Every model must point back to the very class object that lists it, not to a
                // copy.
                Assert.All(deviceClass.Models, model => Assert.Same(deviceClass, model.DeviceClass));
                Assert.True(await server.Client.DeleteDeviceAsync("dev 1"));
                // The null argument throws before any request goes out, which is why the recorded
                // list below holds only four entries.
                await Assert.ThrowsAsync<ArgumentNullException>(() => server.Client.ListClassModelsAsync(null));

                Assert.Equal(new[]
                {
                    "GET /api/v1/version",
                    "GET /api/v1/classes/models?class_name=fib",
                    "GET /api/v1/classes/all",
                    "DELETE /api/v1/configuration/device?device_name=dev+1",
                }, server.Requests);
            }
        }

        [Fact]
        public async Task WithoutALicenceObjectDetectionModelsAreRefusedAndNoLicenceIsSent()
        {
            using (var server = new MLServer())
            {
                var models = await server.Client.GetAvailableModelsForInferenceAsync();
                var promoted = await server.Client.GetPromotedModelsForInferenceAsync();

                Assert.False(server.Client.IsObjectDetectionLicenseAvailableOnMachine());
                // With no licence on the machine, only the non-factory "boxes" model is
                // unlicensed; the factory detector and the mask model stay licensed.
                Assert.Equal(new[] { false, true, true }, models.Select(x => x.IsLicensed));
                // Only promoted models come back, in server order, and the promoted detector stays
                // unlicensed.
                Assert.Equal(new[] { "detector", "segmenter" }, promoted.Select(x => x.Name));
                Assert.False(promoted[0].IsLicensed);
                Assert.False(await server.Client.IsModelValidForUsage("detector"));
                Assert.True(await server.Client.IsModelValidForUsage("factory-detector"));
                Assert.False(await server.Client.IsModelValidForUsage("unknown"));
                // No request, including the model listings, carried a Licenses header.
                Assert.All(server.LicenceHeaders, Assert.Null);
            }
        }

        [Fact]
        public async Task ServerErrorsComeBackWithTheServerText()
        {
            using (var server = new MLServer())
            {
                // This call's path falls to the default branch, so the expected message is the
                // ErrorMessage header text.
                var busy = await Assert.ThrowsAsync<HttpRequestException>(() => server.Client.GetServerConfigurationAsync());
                Assert.Equal("training is busy", busy.Message);
                // The upload route answers 400 with a JSON Message field, which the client turns
                // into ModelFileNotAcceptedException carrying that text.
                var refused = await Assert.ThrowsAsync<ModelFileNotAcceptedException>(() => server.Client.UploadModelAsync(new MemoryStream(new byte[] { 1, 2, 3 }), "model.tar"));
                Assert.Equal("not a model archive", refused.Message);
            }
        }
    }
}
