/*
 * Runs the camera offload host as a separate process and drives it over loopback HTTP. The tests
 * check a run's frame copies, DMP file registration, metadata publishing, failure paths, the
 * configuration reply and error replies, all against a simulated DMP server. Each test builds a
 * Service, which creates a temporary folder, picks a free port, writes the host configuration
 * pointing at its own SimulatedServer, starts the host under mono and waits for its first output
 * line. A test then starts a run, starts jobs on frame files and polls the run or job model until
 * it reaches a status. Tests that change the static SimulationBehavior register-file response put
 * it back to OK in a finally block, so that later tests do not see the changed response.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using CameraOffloadService.Configuration;
using CameraOffloadService.Host;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.MetadataJob;
using CameraOffloadService.Proxies;
using CameraOffloadService.ThirdPartyWrappers.DMP;
using Core.Shared.DMPProxies;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Entities;
using Core.Shared.DMPProxies.Services;
using Core.Shared.DMPProxies.Simulation;
using Core.Shared.DMPProxies.Simulation.Handlers;
using Core.Shared.Interfaces.Property;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Performance;
using Core.Shared.Utilities.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;
using Constants = CameraOffloadService.Interfaces.Constants;

namespace CameraOffloadService.Tests
{
    /// <summary>
    /// The camera offload service as a program: its host runs under Mono with a configuration in a
    /// temporary folder and is used over HTTP on loopback, as its clients use it. DMP is DMP's own
    /// simulated server behind the test's loopback listener; the camera's frames are files in the
    /// temporary folder.
    /// </summary>
    public sealed class CameraOffloadServiceTests
    {
        /// <summary>
        /// The DMP access token sent with each run start, metadata save and direct DMP call in
        /// these tests.
        /// </summary>
        private const string Token = "token-1";

        [Fact]
        public void RunOffloadsItsFramesRegistersThemAndEndsStopped()
        {
            using (var service = new Service())
            {
                // Two frames of 3000 and 5000 bytes, so the run's BytesOffloaded is expected to be
                // 3000 + 5000 = 8000.
                var frames = new[] { service.Frame("frame_0.mrc", 3000), service.Frame("frame_1.mrc", 5000) };
                var run = service.StartRun();
                // Frame i goes to run1/frame_i.mrc under the storage root, which is where its copy
                // is compared byte for byte below.
                var jobs = frames.Select((x, i) => service.StartJob(run, x, $"run1/frame_{i}.mrc")).ToList();
                // The run is stopped while its jobs may still be running; WaitForRun then polls
                // until the host reports Stopped, and only then are both offloads expected to be
                // counted as finished.
                service.Call(x => x.DeleteAsync(Constants.GetStopAcquisitionRunRequestURL(service.Url, run)));
                var model = service.WaitForRun(run, AcquisitionRunStatus.Stopped);

                Assert.Equal(2u, model.NrOfFinishedOffloads);
                Assert.Equal(8000ul, model.BytesOffloaded);
                for (var i = 0; i < 2; i++)
                {
                    var job = service.Job(jobs[i]);
                    Assert.Equal(CameraOffloadJobStatus.Finished, job.Status);
                    Assert.False(string.IsNullOrEmpty(job.AcquisitionFileId));
                    Assert.Equal(File.ReadAllBytes(frames[i]), File.ReadAllBytes(Path.Combine(service.Storage, "run1", $"frame_{i}.mrc")));
                }

                // The DMP job that the run started (StartJobAtDMP in StartRun) must be gone once
                // the run has stopped, and each frame must have exactly one registration POST.
                Assert.Empty(service.Dmp.Jobs);
                Assert.Equal(2, service.Dmp.Requests.Count(x => x.StartsWith("POST /offload/files")));
                // Closing the host's input is expected to end it with exit code 0.
                Assert.Equal(0, service.Stop());
            }
        }

        [Fact]
        public void RegisteredFileGetsItsMetadataSavedAtDMPWithTheImageTypeFirstBeforeTheJobFinishes()
        {
            // publishMetadata sets PublishMetadataAtDMP in the host configuration, so the host
            // posts the properties of a registered file to DMP.
            using (var service = new Service(publishMetadata: true))
            {
                var run = service.StartRun();
                // One property comes from PropertyValue.Create and one is built with an explicit
                // Group and an Integer type; the asserts below expect the host to put "Image type"
                // (value Fractions, from the job's image type) before both.
                var jobId = service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc", new PropertyValue[]
                {
                    PropertyValue.Create("Dose", 1.5),
                    new PropertyValue { Name = "Frames", Group = "Camera", Type = Core.Shared.Interfaces.Property.PropertyType.Integer, Value = 40L }
                });
                var job = service.WaitForJob(jobId, CameraOffloadJobStatus.Finished);

                // Single means all three properties must arrive in exactly one request to the
                // properties endpoint.
                var sent = (JArray)JObject.Parse(service.Dmp.Bodies.Single(x => x.Key.StartsWith("/api/entity/api/properties")).Value)["Properties"];
                Assert.Equal(new[] { "Image type", "Dose", "Frames" }, sent.Select(x => (string)x["PropertyType"]["Name"]));
                // Each sent property carries the numeric form of the job's AcquisitionFileId, for
                // example "5" becomes 5.
                Assert.All(sent, x => Assert.Equal(int.Parse(job.AcquisitionFileId), (int)x["FileId"]));
                Assert.Equal(new[] { "string", "double", "integer" }, sent.Select(x => (string)x["PropertyType"]["DataType"]));
                Assert.Equal("Fractions", (string)sent[0]["ValueString"]);
                Assert.Equal(1.5, (double)sent[1]["ValueFloat"]);
                Assert.Equal(40L, (long)sent[2]["ValueInt"]);
                Assert.Equal("Camera", (string)sent[2]["Group"]);
                Assert.Equal(new[] { "Image type", "Dose", "Frames" }, job.Metadata.Select(x => x.Name));
                // The log is polled rather than read once, because the test allows the metadata
                // line to appear after the job already reports Finished.
                Assert.True(SpinWait.SpinUntil(() => service.Log().Contains($"Metadata for FractionsFile {job.AcquisitionFileId}: 3 properties"), TimeSpan.FromSeconds(20)));
            }
        }

        [Fact]
        public void MetadataProxyReadsTheServiceInfoAndSavesTheMetadataOfARunsFileAtDMP()
        {
            using (var service = new Service())
            {
                var run = service.StartRun();
                var job = service.WaitForJob(service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc"), CameraOffloadJobStatus.Finished);
                // This proxy talks to the metadata endpoints of the same host on the same port.
                var proxy = new MetadataProxy(service.Client, "127.0.0.1", service.Port);

                var info = proxy.GetInfoAsync().GetAwaiter().GetResult();
                proxy.SaveMetadataAsync(new MetadataJobParameters
                {
                    EntityType = EntityType.FractionsFile, EntityId = job.AcquisitionFileId, DMPAccessToken = Token,
                    Metadata = new List<PropertyValue> { PropertyValue.Create("Dose", 1.5) }
                }).GetAwaiter().GetResult();
                // The Action does not wait on the returned task, so the ArgumentException
                // assertion below holds only if the proxy throws before returning a task.
                Action saveEmpty = () => proxy.SaveMetadataAsync(new MetadataJobParameters { EntityId = "7", Metadata = new List<PropertyValue>() });

                Assert.True(info.Versions.ContainsKey(Constants.MetadataService));
                Assert.True(info.UpTime > TimeSpan.Zero);
                Assert.IsType<ArgumentException>(Record.Exception(saveEmpty));
                // The save is polled for because it reaches DMP asynchronously. The later Single()
                // relies on the job itself posting no properties, which holds here because this
                // Service keeps PublishMetadataAtDMP false.
                Assert.True(SpinWait.SpinUntil(() => service.Dmp.Bodies.Any(x => x.Key.StartsWith("/api/entity/api/properties")), TimeSpan.FromSeconds(20)));
                var sent = (JObject)JObject.Parse(service.Dmp.Bodies.Single().Value)["Properties"].Single();
                Assert.Equal(int.Parse(job.AcquisitionFileId), (int)sent["FileId"]);
                Assert.Equal("Dose", (string)sent["PropertyType"]["Name"]);
            }
        }

        [Fact]
        public void DMPWrapperHandsAFinishedDatasetToTheDMPProxies()
        {
            // The DMP wrapper runs in this process, so logging must be initialised before it is
            // used and terminated in the finally block.
            LogMessage.Initialize<DummyLogFile>(new LoggingConfiguration(), null);
            // The try statement is the body of the using, so logging is terminated before the
            // simulated server is disposed.
            using (var server = new SimulatedServer())
            try
            {
                var dmp = new DMP(new PerformanceMeasurements(), new DMPOffloadProxy(server.BaseUrl + "/offload", new DMPHttpClient()),
                    new DMPProperties(new DMPHttpClient(), server.BaseUrl + "/api/entity/api/properties"), true);
                // Dataset id "12" is numeric and is accepted; "twelve" below is refused.
                var jobId = dmp.StartJobAsync("run1", "12", new[] { "motion" }, Token).Result;
                Assert.Equal(new[] { jobId.Value }, server.Jobs);
                var fileIds = new[] { "run1/frame_0.mrc", "run1/frame_1.tiff" }
                    .Select(x => dmp.RegisterAcquisitionFileAsync("run1", jobId.Value, x, Token).Result).ToList();
                var stopped = dmp.StopJobAsync("run1", jobId.Value, Token).Result;

                Assert.True(jobId.IsSuccess);
                Assert.All(fileIds, x => Assert.True(int.TryParse(x.Value, out _)));
                Assert.True(stopped.IsSuccess);
                Assert.Empty(server.Jobs);
                // Each registration sends the relative path, the file name without its extension,
                // and the extension; for example "run1/frame_1.tiff" gives frame_1 and tiff.
                Assert.Equal(new[] { "run1/frame_0.mrc|frame_0|mrc", "run1/frame_1.tiff|frame_1|tiff" }, server.FileHeaders);

                // A non-numeric dataset id gives a failure that is marked as not retryable.
                var refused = dmp.StartJobAsync("run1", "twelve", null, Token).Result;
                Assert.True(refused.IsFailure);
                Assert.False(refused.CanBeRetried);
                // Type is cast from an integer instead of being taken from a named member; saving
                // it is expected to fail.
                var unmapped = new PropertyValue { Name = "Odd", Type = (Core.Shared.Interfaces.Property.PropertyType)99, Value = 1 };
                // The entity id "abc" is not numeric, so this save is expected to fail.
                Assert.True(dmp.SaveMetadataAsync(EntityType.FractionsFile, "abc", new IPropertyValue[] { PropertyValue.Create("Dose", 1.5) }, Token).Result.IsFailure);
                Assert.True(dmp.SaveMetadataAsync(EntityType.FractionsFile, fileIds[0].Value, new IPropertyValue[] { PropertyValue.Create("Dose", 1.5), unmapped }, Token).Result.IsFailure);
                // Both failing saves must fail before any request reaches the properties endpoint.
                Assert.DoesNotContain(server.Requests, x => x.Contains("properties"));
            }
            finally
            {
                LogMessage.Terminate();
            }
        }

        [Fact]
        public void RunWhoseFileIsMissingOrWhoseRegistrationIsRefusedEndsStoppedWithFailedOffloads()
        {
            using (var service = new Service())
            {
                // Every file registration is answered with BadRequest for this test only; the
                // finally block restores OK.
                SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.BadRequest;
                try
                {
                    var run = service.StartRun();
                    var missing = Path.Combine(service.Camera, "missing.mrc");
                    // The source file does not exist, so the job is expected to fail before
                    // anything is copied.
                    var missingJob = service.WaitForJob(service.StartJob(run, missing, "run1/missing.mrc"), CameraOffloadJobStatus.Failed);
                    // This frame is copied but its registration is refused, so the job fails with
                    // Offloaded still true.
                    var refusedJob = service.WaitForJob(service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc"), CameraOffloadJobStatus.Failed);
                    service.Call(x => x.DeleteAsync(Constants.GetStopAcquisitionRunRequestURL(service.Url, run)));
                    // The run still ends Stopped, and both jobs are counted as failed offloads.
                    var model = service.WaitForRun(run, AcquisitionRunStatus.Stopped);

                    Assert.False(missingJob.Offloaded);
                    Assert.Equal($"{missing} does not exist.", missingJob.FailureReason);
                    Assert.True(refusedJob.Offloaded);
                    Assert.Equal("Registering the file at DMP failed.", refusedJob.FailureReason);
                    Assert.Equal(2u, model.NrOfFailedOffloads);
                    Assert.Equal(0u, model.NrOfFinishedOffloads);
                    Assert.Empty(service.Dmp.Jobs);
                }
                finally
                {
                    SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.OK;
                }
            }
        }

        [Fact]
        public void JobStoppedWhileDMPIsDownFailsAndLetsTheStoppedRunEnd()
        {
            using (var service = new Service())
            {
                // While registration answers ServiceUnavailable, the host retries every 50 ms
                // (DMPRetryInternal in the configuration) for up to 30 s, so the job stays in
                // Registering.
                SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.ServiceUnavailable;
                try
                {
                    var run = service.StartRun();
                    var jobId = service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc");
                    // More than one registration POST shows that at least one retry has happened.
                    Assert.True(SpinWait.SpinUntil(() => service.Dmp.Requests.Count(x => x.StartsWith("POST /offload/files")) > 1, TimeSpan.FromSeconds(20)));
                    Assert.Equal(CameraOffloadJobStatus.Registering, service.Job(jobId).Status);

                    service.Call(x => x.DeleteAsync(Constants.GetStopAcquisitionRunRequestURL(service.Url, run)));
                    // The run stays Stopping while its job is still unfinished.
                    Assert.Equal(AcquisitionRunStatus.Stopping, service.Run(run).Status);
                    // Stopping the job ends its retries and marks it Failed, which lets the
                    // stopping run reach Stopped.
                    service.Call(x => x.DeleteAsync(Constants.GetStopCameraOffloadJobRequestURL(service.Url, jobId)));
                    var model = service.WaitForRun(run, AcquisitionRunStatus.Stopped);

                    Assert.Equal(CameraOffloadJobStatus.Failed, service.Job(jobId).Status);
                    Assert.Equal($"Camera offload job {jobId} was stopped.", service.Job(jobId).FailureReason);
                    Assert.Equal(1u, model.NrOfFailedOffloads);
                    // A stopped run is expected to take no new jobs; the refusal surfaces from
                    // Call as an InvalidOperationException.
                    Assert.IsType<InvalidOperationException>(Record.Exception(() => service.StartJob(run, service.Frame("frame_1.mrc", 10), "run1/frame_1.mrc")));
                }
                finally
                {
                    SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.OK;
                }
            }
        }

        [Fact]
        public void WithoutItsStorageRootTheServiceIsUnavailableAndItsCheckFails()
        {
            using (var service = new Service())
            {
                // The storage root is removed after the host has started; the info request must
                // then report ServiceUnavailable and name the missing path.
                Directory.Delete(service.Storage);
                var proxy = new CameraOffloadProxy(service.Client, "127.0.0.1", service.Port);

                var error = Record.Exception(() => proxy.GetCameraOffloadInfoAsync().GetAwaiter().GetResult());
                Assert.IsType<InvalidOperationException>(error);
                Assert.Contains("ServiceUnavailable", error.Message);
                Assert.Contains($"{service.Storage} does not exist.", error.Message);
                // The storage-path check is expected to report that it did not pass.
                Assert.False(proxy.CheckRootStoragePathsAsync(false).GetAwaiter().GetResult().Passed);
            }
        }

        /// <summary>
        /// The keys are those that the DMP module's start-up check (COSStartupCheckHelper.AreDMPUrlsAvailable) reads;
        /// the helper itself does not load under Mono, as its log reads the module's WPF constants.
        /// </summary>
        [Fact]
        public void ConfigurationHoldsTheDMPAddressesUnderTheKeysTheStartupCheckReads()
        {
            using (var service = new Service())
            {
                var urls = new CameraOffloadProxy(service.Client, "127.0.0.1", service.Port).GetConfigurationAsync().GetAwaiter().GetResult().DMPUrls;

                // The configuration's DMPAggregatorUrl and DMPActivitiesUrl come back under the
                // keys AggregatorURL and ActivitiesURL.
                Assert.Equal(service.Dmp.BaseUrl + "/aggregator", urls["AggregatorURL"]);
                Assert.Equal(service.Dmp.BaseUrl + "/activities", urls["ActivitiesURL"]);
            }
        }

        [Fact]
        public void EmptyBodyIsAnsweredWithTheServicesOwnError()
        {
            using (var service = new Service())
            using (var client = new System.Net.Http.HttpClient())
            {
                // Each of the three start endpoints receives an empty JSON body.
                foreach (var url in new[]
                {
                    Constants.GetStartAcquisitionRunRequestURL(service.Url), Constants.GetStartAcquisitionRunActivityURL(service.Url),
                    Constants.GetStartCameraOffloadJobRequestURL(service.Url)
                })
                {
                    var response = client.PostAsync(url, new System.Net.Http.StringContent(string.Empty, System.Text.Encoding.UTF8, "application/json")).GetAwaiter().GetResult();

                    Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
                    // The reply must parse as the service's ErrorResponse with its own message,
                    // not as some other error format.
                    Assert.Equal("The parameters are missing.", JsonConvert.DeserializeObject<Core.Shared.Utilities.Middleware.ErrorResponse>(response.Content.ReadAsStringAsync().GetAwaiter().GetResult()).ErrorMessage);
                }
            }
        }

        /// <summary>
        /// The host program, started as the README starts it, with its configuration, camera folder,
        /// storage and log in a temporary folder; it stops when its input closes.
        /// </summary>
        private sealed class Service : IDisposable
        {
            /// <summary>
            /// The host process; its standard input is redirected so that closing it stops the
            /// host.
            /// </summary>
            private readonly Process _process;

            public SimulatedServer Dmp { get; } = new SimulatedServer();
            /// <summary>
            /// Each instance gets its own temporary root, which Dispose deletes.
            /// </summary>
            public string Root { get; } = Path.Combine(Path.GetTempPath(), "cos-" + Guid.NewGuid().ToString("N"));
            public string Camera => Path.Combine(Root, "camera");
            public string Storage => Path.Combine(Root, "storage");
            public uint Port { get; }
            public string Url => Core.Shared.Utilities.Constants.GetServiceURL("127.0.0.1", Port);
            public HttpClientService Client { get; } = new HttpClientService(new System.Net.Http.HttpClient());

            public Service(bool publishMetadata = false)
            {
                Directory.CreateDirectory(Camera);
                Directory.CreateDirectory(Storage);
                // Binding to port 0 makes the system assign a free port; the listener is stopped
                // at once so the host can bind that port itself.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = (uint)((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var configuration = Path.Combine(Root, "host.json");
                // The 50 ms retry interval keeps the retry tests short, and the 30 s maximum lets
                // a job keep retrying until the test stops it.
                File.WriteAllText(configuration, JsonConvert.SerializeObject(new HostConfiguration
                {
                    PortNumber = Port,
                    DMPOffloadServiceUrl = Dmp.BaseUrl + "/offload",
                    DMPEntityServiceUrl = Dmp.BaseUrl + "/api/entity",
                    DMPAggregatorUrl = Dmp.BaseUrl + "/aggregator",
                    DMPActivitiesUrl = Dmp.BaseUrl + "/activities",
                    LogMetadata = true,
                    Logging = new LoggingConfiguration { LogFolder = Path.Combine(Root, "log") },
                    CameraOffloading = new CameraOffloadingConfiguration { RootStoragePath = Storage, PublishMetadataAtDMP = publishMetadata },
                    Timing = new TimingConfiguration { DMPRetryInternal = TimeSpan.FromMilliseconds(50), DMPMaximumRetryDuration = TimeSpan.FromSeconds(30) }
                }));
                // The host executable is expected next to the test assembly.
                var program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CameraOffloadService.Host.exe");
                _process = Process.Start(new ProcessStartInfo("mono", $"{program} -Config={configuration}")
                {
                    UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
                });
                // The first output line signals that the host has started. Reading it on a task
                // lets the wait time out after 60 s, and a null line means the output closed
                // without any line being written.
                var started = Task.Run(() => _process.StandardOutput.ReadLine());
                Assert.True(started.Wait(TimeSpan.FromSeconds(60)) && started.Result != null, "the host did not start");
            }

            /// <summary>
            /// Writes a frame of the given size whose byte x is (x * 7) truncated to a byte; for
            /// example x = 37 gives 259, which is stored as 3.
            /// </summary>
            public string Frame(string name, int size)
            {
                var path = Path.Combine(Camera, name);
                File.WriteAllBytes(path, Enumerable.Range(0, size).Select(x => (byte)(x * 7)).ToArray());
                return path;
            }

            /// <summary>
            /// Both Call overloads block on the request, so the tests run synchronously.
            /// </summary>
            public T Call<T>(Func<HttpClientService, Task<T>> request) => request(Client).GetAwaiter().GetResult();

            public void Call(Func<HttpClientService, Task> request) => request(Client).GetAwaiter().GetResult();

            /// <summary>
            /// Starts a run that also starts a DMP job for dataset "12", and returns the run's id.
            /// </summary>
            public string StartRun() => Call(x => x.PostAsync(Constants.GetStartAcquisitionRunRequestURL(Url), new StartAcquisitionRunParameters6
            {
                StartJobAtDMP = true, DMPDatasetId = "12", DMPAccessToken = Token, SessionId = "session"
            })).AcquisitionRunId;

            /// <summary>
            /// Starts a copy job that registers the file at DMP as a Fractions image; metadata
            /// defaults to an empty array rather than null.
            /// </summary>
            public string StartJob(string run, string source, string relativeLocation, PropertyValue[] metadata = null) =>
                Call(x => x.PostAsync(Constants.GetStartCameraOffloadJobRequestURL(Url), new StartCameraOffloadJobParameters6
                {
                    AcquisitionRunId = run, Source = source, RelativeLocation = relativeLocation, RegisterAtDMP = true,
                    OffloadAction = CameraOffloadJobAction.Copy, AcquisitionImageType = AcquisitionImageType.Fractions,
                    Metadata = metadata ?? new PropertyValue[0]
                })).CameraOffloadJobId;

            public AcquisitionRunModel6 Run(string run) => Call(x => x.GetAsync<AcquisitionRunModel6>(Constants.GetAcquisitionRunRequestURL(Url, run)));

            public CameraOffloadJobModel6 Job(string job) => Call(x => x.GetAsync<CameraOffloadJobModel6>(Constants.GetCameraOffloadJobRequestURL(Url, job)));

            /// <summary>
            /// Joins every file in the log folder, in the order Directory.GetFiles returns them.
            /// </summary>
            public string Log() => string.Join("\n", Directory.GetFiles(Path.Combine(Root, "log")).Select(File.ReadAllText));

            public AcquisitionRunModel6 WaitForRun(string run, AcquisitionRunStatus status)
            {
                // Polls the run for up to 20 s, then reads it again so the returned model is
                // current.
                Assert.True(SpinWait.SpinUntil(() => Run(run).Status == status, TimeSpan.FromSeconds(20)), $"run not {status}");
                return Run(run);
            }

            public CameraOffloadJobModel6 WaitForJob(string job, CameraOffloadJobStatus status)
            {
                // The failure message carries the job's status at that moment and the whole host
                // log.
                Assert.True(SpinWait.SpinUntil(() => Job(job).Status == status, TimeSpan.FromSeconds(20)), $"job is {Job(job).Status}, not {status}: " + Log());
                return Job(job);
            }

            /// <summary>
            /// Closes the host's input and gives its exit code.
            /// </summary>
            public int Stop()
            {
                // Closing the input asks the host to exit. If it has not exited within 30 s it is
                // killed, and the exit code is read after that.
                _process.StandardInput.Close();
                if (!_process.WaitForExit(30000))
                {
                    _process.Kill();
                }

                return _process.ExitCode;
            }

            public void Dispose()
            {
                // Stop runs only if the host is still running, so a test that has already called
                // Stop does not stop it twice.
                if (!_process.HasExited)
                {
                    Stop();
                }

                _process.Dispose();
                Dmp.Dispose();
                // The temporary root is deleted last, after the process and the DMP listener have
                // been disposed.
                Directory.Delete(Root, true);
            }
        }

        /// <summary>
        /// DMP's own simulated server (its request handlers) behind the test's loopback listener; it
        /// keeps the body of each request that has one, and the headers of each file registration.
        /// </summary>
        private sealed class SimulatedServer : IDisposable
        {
            private readonly LoopbackServer _server;

            /// <summary>
            /// Passed to the jobs handler; the tests expect a started DMP job to appear here and a
            /// stopped one to be removed.
            /// </summary>
            public List<string> Jobs { get; } = new List<string>();
            public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();
            /// <summary>
            /// Pairs of request path and body, recorded only for requests to the entity handler.
            /// </summary>
            public ConcurrentQueue<KeyValuePair<string, string>> Bodies { get; } = new ConcurrentQueue<KeyValuePair<string, string>>();
            public ConcurrentQueue<string> FileHeaders { get; } = new ConcurrentQueue<string>();
            public string BaseUrl => _server.BaseUrl;

            public SimulatedServer()
            {
                // Handlers are keyed by path prefix. First takes the first key that the request
                // path starts with, and a path that matches no key makes First throw.
                var handlers = new Dictionary<string, RequestHandler>
                {
                    { "/offload/jobs", new JobsRequestHandler(null, Jobs) },
                    { "/offload/files", new FilesRequestHandler(null) },
                    { "/api/entity/api/properties", new EntitiesHandler(new SimulatedDMPEntities(), EntityTypes.Property, null) },
                };
                _server = new LoopbackServer(context =>
                {
                    var request = context.Request;
                    // Every request is recorded before it is handled, including requests that the
                    // handler then refuses.
                    Requests.Enqueue(request.HttpMethod + " " + request.Url.AbsolutePath);
                    if (request.Url.AbsolutePath == "/offload/files")
                    {
                        // The registration headers are recorded as Path|Name|Extension.
                        FileHeaders.Enqueue($"{request.Headers["Path"]}|{request.Headers["Name"]}|{request.Headers["Extension"]}");
                    }

                    var handler = handlers.First(x => request.Url.AbsolutePath.StartsWith(x.Key)).Value;
                    if (handler is EntitiesHandler && request.HasEntityBody)
                    {
                        // The body is read here and stored under the request's path.
                        Bodies.Enqueue(new KeyValuePair<string, string>(request.Url.AbsolutePath, new StreamReader(request.InputStream).ReadToEnd()));
                    }
                    // The handler gives the status code and a reply, which is sent back as a
                    // string.
                    var (code, reply) = handler.ProcessRequest(request);
                    LoopbackServer.Reply(context, code, (string)reply);
                });
            }

            public void Dispose() => _server.Dispose();
        }
    }
}
