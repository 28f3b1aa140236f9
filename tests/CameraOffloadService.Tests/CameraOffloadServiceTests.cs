using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using CameraOffloadService.CameraOffload.AcquisitionRun;
using CameraOffloadService.CameraOffload.FileRegistration;
using CameraOffloadService.CameraOffload.Interfaces.CameraOffloading;
using CameraOffloadService.Configuration;
using CameraOffloadService.Interfaces;
using CameraOffloadService.Interfaces.AcquisitionRun;
using CameraOffloadService.Interfaces.CameraOffloadJob;
using CameraOffloadService.Interfaces.Extensions;
using CameraOffloadService.Interfaces.MetadataJob;
using CameraOffloadService.Metadata;
using CameraOffloadService.Proxies;
using CameraOffloadService.ThirdPartyWrappers.DMP;
using Core.Shared.DMPProxies;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.Entities;
using Core.Shared.DMPProxies.Services;
using Core.Shared.DMPProxies.Simulation;
using Core.Shared.DMPProxies.Simulation.Handlers;
using Core.Shared.Interfaces.Property;
using Core.Shared.Utilities.Dispatcher;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.Performance;
using Core.Shared.Utilities.Services;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;

namespace CameraOffloadService.Tests
{
    /// <summary>
    /// The camera offload service as its host joins it: the offloading, the file registration and the
    /// metadata setter over the DMP wrapper, which talks to DMP's own simulated server on loopback.
    /// The camera's frames are files in a temporary folder.
    /// </summary>
    public sealed class CameraOffloadServiceTests
    {
        private const string Token = "token-1";

        [Fact]
        public void RunOffloadsItsFramesRegistersThemAndEndsStopped()
        {
            using (var service = new Service())
            {
                var frames = new[] { service.Frame("frame_0.mrc", 3000), service.Frame("frame_1.mrc", 5000) };
                var registered = new ConcurrentQueue<AcquisitionFileModel>();
                service.Offloading.Events.AcquisitionFileRegistered += x => registered.Enqueue(x.AcquisitionFileModel);

                var run = service.StartRun();
                var jobs = frames.Select((x, i) => service.StartJob(run, x, $"run1/frame_{i}.mrc")).ToList();
                Assert.True(service.Offloading.StopAcquisitionRun(run).IsSuccess);
                var model = service.WaitForRun(run, AcquisitionRunStatus.Stopped);

                Assert.Equal(2u, model.NrOfFinishedOffloads);
                Assert.Equal(8000ul, model.BytesOffloaded);
                Assert.Equal(jobs.OrderBy(x => x), registered.Select(x => x.CameraOffloadJobId).OrderBy(x => x));
                for (var i = 0; i < 2; i++)
                {
                    var job = service.Job(jobs[i]);
                    Assert.Equal(CameraOffloadJobStatus.Finished, job.Status);
                    Assert.False(string.IsNullOrEmpty(job.AcquisitionFileId));
                    Assert.Equal(File.ReadAllBytes(frames[i]), File.ReadAllBytes(Path.Combine(service.Storage, "run1", $"frame_{i}.mrc")));
                }

                Assert.Empty(service.Dmp.Jobs);
                Assert.Equal(2, service.Dmp.Requests.Count(x => x.StartsWith("POST /offload/files")));
            }
        }

        [Fact]
        public void JobMetadataIsSavedAtDMPForTheRegisteredFileWithTheImageTypeFirst()
        {
            using (var service = new Service(publishMetadata: true))
            {
                service.Offloading.Events.AcquisitionFileRegistered += x => service.Metadata.SaveMetadata(
                    x.AcquisitionRunModel.AcquisitionRunId, x.CameraOffloadJobModel.CameraOffloadJobId, new MetadataJobParameters
                    {
                        EntityType = x.AcquisitionFileModel.AcquisitionImageType.GetEntityType(),
                        EntityId = x.AcquisitionFileModel.AcquisitionFileId,
                        Metadata = x.CameraOffloadJobModel.Metadata
                    });
                service.Metadata.Events.MetadataSaved += x => service.Offloading.MetadataUpdates.MetadataSaved(
                    x.AcquisitionRunModel.AcquisitionRunId, x.CameraOffloadJobModel.CameraOffloadJobId);

                var run = service.StartRun();
                var jobId = service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc", new PropertyValue[]
                {
                    PropertyValue.Create("Dose", 1.5),
                    new PropertyValue { Name = "Frames", Group = "Camera", Type = Core.Shared.Interfaces.Property.PropertyType.Integer, Value = 40L }
                });
                var job = service.WaitForJob(jobId, CameraOffloadJobStatus.Finished);

                var sent = (JArray)JObject.Parse(service.Dmp.Bodies.Single(x => x.Key.StartsWith("/api/entity/api/properties")).Value)["Properties"];
                Assert.Equal(new[] { "Image type", "Dose", "Frames" }, sent.Select(x => (string)x["PropertyType"]["Name"]));
                Assert.All(sent, x => Assert.Equal(int.Parse(job.AcquisitionFileId), (int)x["FileId"]));
                Assert.Equal(new[] { "string", "double", "integer" }, sent.Select(x => (string)x["PropertyType"]["DataType"]));
                Assert.Equal("Fractions", (string)sent[0]["ValueString"]);
                Assert.Equal(1.5, (double)sent[1]["ValueFloat"]);
                Assert.Equal(40L, (long)sent[2]["ValueInt"]);
                Assert.Equal("Camera", (string)sent[2]["Group"]);
                Assert.Equal(new[] { "Image type", "Dose", "Frames" }, job.Metadata.Select(x => x.Name));
                Assert.Contains(service.Log, x => x.Contains($"Metadata for FractionsFile {job.AcquisitionFileId}: 3 properties"));
            }
        }

        [Fact]
        public void MetadataIsNotSentWhileTheSetterIsStoppedNorForAnEndedJob()
        {
            using (var service = new Service())
            {
                var ignored = new ConcurrentQueue<string>();
                service.Metadata.Events.MetadataRequestIgnored += x => ignored.Enqueue(x.CameraOffloadJobId);
                var run = service.StartRun();
                var jobId = service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc");
                var job = service.WaitForJob(jobId, CameraOffloadJobStatus.Finished);
                var parameters = new MetadataJobParameters { EntityType = EntityType.FractionsFile, EntityId = job.AcquisitionFileId, Metadata = job.Metadata };

                service.Metadata.Stop();
                var refused = service.Metadata.SaveMetadata(run, jobId, parameters);
                Assert.True(service.Metadata.Start());
                Assert.True(service.Metadata.SaveMetadata(run, jobId, parameters).IsSuccess);

                Assert.Equal("The service is not started yet.", refused.Error);
                Assert.True(SpinWait.SpinUntil(() => ignored.Contains(jobId), TimeSpan.FromSeconds(20)));
                Assert.DoesNotContain(service.Dmp.Requests, x => x.Contains("properties"));
            }
        }

        [Fact]
        public void MetadataProxyPostsTheSaveToTheMetadataServiceAndRejectsEmptyMetadataBeforeSending()
        {
            var requests = new ConcurrentQueue<string>();
            using (var server = new LoopbackServer(context =>
            {
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                requests.Enqueue(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + body);
                LoopbackServer.Reply(context, HttpStatusCode.Accepted, "{\"Data\": " + body + "}");
            }))
            {
                var proxy = new MetadataProxy(new HttpClientService(new System.Net.Http.HttpClient()), "127.0.0.1", (uint)new Uri(server.BaseUrl).Port);

                proxy.SaveMetadataAsync(new MetadataJobParameters
                {
                    EntityType = EntityType.FractionsFile, EntityId = "7", Metadata = new List<PropertyValue> { PropertyValue.Create("Dose", 1.5) }
                }).GetAwaiter().GetResult();
                Action saveEmpty = () => proxy.SaveMetadataAsync(new MetadataJobParameters { EntityId = "7", Metadata = new List<PropertyValue>() });
                Assert.IsType<ArgumentException>(Record.Exception(saveEmpty));

                var request = Assert.Single(requests);
                Assert.StartsWith("POST /MetadataService/v1/metadata ", request);
                var sent = JObject.Parse(request.Substring(request.IndexOf('{')));
                Assert.Equal("FractionsFile", (string)sent["EntityType"]);
                Assert.Equal("Dose", (string)sent["Metadata"][0]["Name"]);
            }
        }

        [Fact]
        public void DMPWrapperHandsAFinishedDatasetToTheDMPProxies()
        {
            using (var service = new Service())
            {
                var jobId = service.DMP.StartJobAsync("run1", "12", new[] { "motion" }, Token).Result;
                Assert.Equal(new[] { jobId.Value }, service.Dmp.Jobs);
                var fileIds = new[] { "run1/frame_0.mrc", "run1/frame_1.tiff" }
                    .Select(x => service.DMP.RegisterAcquisitionFileAsync("run1", jobId.Value, x, Token).Result).ToList();
                var stopped = service.DMP.StopJobAsync("run1", jobId.Value, Token).Result;

                Assert.True(jobId.IsSuccess);
                Assert.All(fileIds, x => Assert.True(int.TryParse(x.Value, out _)));
                Assert.True(stopped.IsSuccess);
                Assert.Empty(service.Dmp.Jobs);
                Assert.Equal(new[] { "run1/frame_0.mrc|frame_0|mrc", "run1/frame_1.tiff|frame_1|tiff" }, service.Dmp.FileHeaders);

                var refused = service.DMP.StartJobAsync("run1", "twelve", null, Token).Result;
                Assert.True(refused.IsFailure);
                Assert.False(refused.CanBeRetried);
                var unmapped = new PropertyValue { Name = "Odd", Type = (Core.Shared.Interfaces.Property.PropertyType)99, Value = 1 };
                Assert.True(service.DMP.SaveMetadataAsync(EntityType.FractionsFile, "abc", new IPropertyValue[] { PropertyValue.Create("Dose", 1.5) }, Token).Result.IsFailure);
                Assert.True(service.DMP.SaveMetadataAsync(EntityType.FractionsFile, fileIds[0].Value, new IPropertyValue[] { PropertyValue.Create("Dose", 1.5), unmapped }, Token).Result.IsFailure);
                Assert.DoesNotContain(service.Dmp.Requests, x => x.Contains("properties"));
            }
        }

        [Fact]
        public void RunWhoseFileRegistrationIsRefusedEndsStoppedWithAFailedOffload()
        {
            using (var service = new Service())
            {
                SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.BadRequest;
                try
                {
                    var run = service.StartRun();
                    var jobId = service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc");
                    var job = service.WaitForJob(jobId, CameraOffloadJobStatus.Failed);
                    service.Offloading.StopAcquisitionRun(run);
                    var model = service.WaitForRun(run, AcquisitionRunStatus.Stopped);

                    Assert.True(job.Offloaded);
                    Assert.Equal("Registering the file at DMP failed.", job.FailureReason);
                    Assert.Equal(1u, model.NrOfFailedOffloads);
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
                SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.ServiceUnavailable;
                try
                {
                    var retried = new ManualResetEventSlim();
                    service.FileRegistration.Events.AcquisitionFileRegistrationRetryNeeded += _ => retried.Set();
                    var run = service.StartRun();
                    var jobId = service.StartJob(run, service.Frame("frame_0.mrc", 100), "run1/frame_0.mrc");
                    Assert.True(retried.Wait(TimeSpan.FromSeconds(20)));
                    Assert.Equal(CameraOffloadJobStatus.Registering, service.Job(jobId).Status);

                    service.Offloading.StopAcquisitionRun(run);
                    Assert.Equal(AcquisitionRunStatus.Stopping, service.Run(run).Status);
                    Assert.True(service.Offloading.StopCameraOffloadJob(jobId).IsSuccess);
                    var model = service.WaitForRun(run, AcquisitionRunStatus.Stopped);

                    Assert.Equal(CameraOffloadJobStatus.Failed, service.Job(jobId).Status);
                    Assert.Equal($"Camera offload job {jobId} was stopped.", service.Job(jobId).FailureReason);
                    Assert.Equal(1u, model.NrOfFailedOffloads);
                    Assert.True(service.TryStartJob(run, service.Frame("frame_1.mrc", 10), "run1/frame_1.mrc").IsFailure);
                }
                finally
                {
                    SimulationBehavior.GetRegisterFileRequestResponse = HttpStatusCode.OK;
                }
            }
        }

        /// <summary>
        /// The service's parts, joined as its host joins them, in a temporary folder.
        /// </summary>
        private sealed class Service : IDisposable
        {
            private readonly List<IDisposable> _disposables = new List<IDisposable>();

            public SimulatedServer Dmp { get; } = new SimulatedServer();
            public string Root { get; } = Path.Combine(Path.GetTempPath(), "cos-" + Guid.NewGuid().ToString("N"));
            public string Camera => Path.Combine(Root, "camera");
            public string Storage => Path.Combine(Root, "storage");
            public DMP DMP { get; }
            public AcquisitionRunOffloading7 Offloading { get; }
            public FileRegistration FileRegistration { get; }
            public MetadataSetter Metadata { get; }
            public ConcurrentQueue<string> Log { get; } = new ConcurrentQueue<string>();

            public Service(bool publishMetadata = false)
            {
                Directory.CreateDirectory(Camera);
                Directory.CreateDirectory(Storage);
                LogMessage.Initialize<LogFile>(new LoggingConfiguration { LogFolder = Path.Combine(Root, "log") }, Log.Enqueue);
                var timing = new TimingConfiguration { DMPRetryInternal = TimeSpan.FromMilliseconds(50), DMPMaximumRetryDuration = TimeSpan.FromSeconds(30) };
                var performance = new PerformanceMeasurements();
                DMP = new DMP(performance,
                    new DMPOffloadProxy(Dmp.BaseUrl + "/offload", new DMPHttpClient()),
                    new DMPProperties(new DMPHttpClient(), Dmp.BaseUrl + "/api/entity/api/properties"),
                    true);
                var copy = new FileCopyConfiguration();
                Offloading = new AcquisitionRunOffloading7(new AcquisitionRunOffloadingDependencies
                {
                    Dispatcher = Add(new Dispatcher("Offloading", "Acquisition runs")),
                    OffloadDispatcher = Add(new Dispatcher("Offload", "File copies")),
                    CameraOffloadingConfiguration = new CameraOffloadingConfiguration { RootStoragePath = Storage, PublishMetadataAtDMP = publishMetadata },
                    TimingConfiguration = timing,
                    DMP = DMP,
                    PerformanceMeasurements = performance,
                    FreeSpaceProvider = new DriveFreeSpace(),
                    FileCopyService = new StreamCopyService(new RetryService(copy), copy)
                });
                FileRegistration = Add(new FileRegistration(Offloading, Offloading, DMP, timing));
                Offloading.FileRegistration = FileRegistration;
                Metadata = new MetadataSetter((Add(new Dispatcher("Metadata", "Metadata")), Add(new Dispatcher("MetadataDMP", "Metadata at DMP")), Offloading, DMP, timing));
                Assert.True(Metadata.Start());
            }

            public string Frame(string name, int size)
            {
                var path = Path.Combine(Camera, name);
                File.WriteAllBytes(path, Enumerable.Range(0, size).Select(x => (byte)(x * 7)).ToArray());
                return path;
            }

            public string StartRun()
            {
                var started = ((IAcquisitionRunOffloading6)Offloading).StartAcquisitionRun(new StartAcquisitionRunParameters6
                {
                    StartJobAtDMP = true, DMPDatasetId = "12", DMPAccessToken = Token, SessionId = "session"
                });
                Assert.True(started.IsSuccess, started.Error);
                return started.Value.AcquisitionRunId;
            }

            public string StartJob(string run, string source, string relativeLocation, PropertyValue[] metadata = null)
            {
                var started = TryStartJob(run, source, relativeLocation, metadata);
                Assert.True(started.IsSuccess, started.Error);
                return started.Value.CameraOffloadJobId;
            }

            public Core.Shared.Utilities.Interfaces.Result<StartCameraOffloadJobParameters6> TryStartJob(string run, string source, string relativeLocation, PropertyValue[] metadata = null) =>
                ((IAcquisitionRunOffloading6)Offloading).StartCameraOffloadJob(new StartCameraOffloadJobParameters6
                {
                    AcquisitionRunId = run, Source = source, RelativeLocation = relativeLocation, RegisterAtDMP = true,
                    OffloadAction = CameraOffloadJobAction.Copy, AcquisitionImageType = AcquisitionImageType.Fractions,
                    Metadata = metadata ?? new PropertyValue[0]
                });

            public AcquisitionRunModel6 Run(string run) => ((IAcquisitionRunOffloading6)Offloading).GetAcquisitionRun(run).Value;

            public CameraOffloadJobModel6 Job(string job) => ((IAcquisitionRunOffloading6)Offloading).GetCameraOffloadJob(job).Value;

            public AcquisitionRunModel6 WaitForRun(string run, AcquisitionRunStatus status)
            {
                Assert.True(SpinWait.SpinUntil(() => Run(run).Status == status, TimeSpan.FromSeconds(20)), $"run not {status}");
                return Run(run);
            }

            public CameraOffloadJobModel6 WaitForJob(string job, CameraOffloadJobStatus status)
            {
                Assert.True(SpinWait.SpinUntil(() => Job(job).Status == status, TimeSpan.FromSeconds(20)), $"job is {Job(job).Status}, not {status}: " + string.Join("\n", Log));
                return Job(job);
            }

            private T Add<T>(T disposable) where T : IDisposable
            {
                _disposables.Add(disposable);
                return disposable;
            }

            public void Dispose()
            {
                Metadata.Stop();
                _disposables.Reverse();
                _disposables.ForEach(x => x.Dispose());
                Dmp.Dispose();
                LogMessage.Terminate();
                Directory.Delete(Root, true);
            }
        }

        /// <summary>
        /// The free space of the drive, as the service's provider (which asks Windows) gives it.
        /// </summary>
        private sealed class DriveFreeSpace : IFreeSpaceProvider
        {
            public System.Threading.Tasks.Task<Core.Shared.Utilities.Interfaces.Result<FreeSpace>> GetFreeSpaceAsync(string path)
            {
                var drive = new DriveInfo(Path.GetPathRoot(path));
                return System.Threading.Tasks.Task.FromResult(Core.Shared.Utilities.Interfaces.Result.Ok(new FreeSpace
                {
                    Path = path, TotalNumberOfBytes = (ulong)drive.TotalSize, TotalNumberOfFreeBytes = (ulong)drive.AvailableFreeSpace
                }));
            }
        }

        /// <summary>
        /// DMP's own simulated server (its request handlers) behind the test's loopback listener; it
        /// keeps the body of each request that has one, and the headers of each file registration.
        /// </summary>
        private sealed class SimulatedServer : IDisposable
        {
            private readonly LoopbackServer _server;

            public List<string> Jobs { get; } = new List<string>();
            public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();
            public ConcurrentQueue<KeyValuePair<string, string>> Bodies { get; } = new ConcurrentQueue<KeyValuePair<string, string>>();
            public ConcurrentQueue<string> FileHeaders { get; } = new ConcurrentQueue<string>();
            public string BaseUrl => _server.BaseUrl;

            public SimulatedServer()
            {
                var handlers = new Dictionary<string, RequestHandler>
                {
                    { "/offload/jobs", new JobsRequestHandler(null, Jobs) },
                    { "/offload/files", new FilesRequestHandler(null) },
                    { "/api/entity/api/properties", new EntitiesHandler(new SimulatedDMPEntities(), EntityTypes.Property, null) },
                };
                _server = new LoopbackServer(context =>
                {
                    var request = context.Request;
                    Requests.Enqueue(request.HttpMethod + " " + request.Url.AbsolutePath);
                    if (request.Url.AbsolutePath == "/offload/files")
                    {
                        FileHeaders.Enqueue($"{request.Headers["Path"]}|{request.Headers["Name"]}|{request.Headers["Extension"]}");
                    }

                    var handler = handlers.First(x => request.Url.AbsolutePath.StartsWith(x.Key)).Value;
                    if (handler is EntitiesHandler && request.HasEntityBody)
                    {
                        Bodies.Enqueue(new KeyValuePair<string, string>(request.Url.AbsolutePath, new StreamReader(request.InputStream).ReadToEnd()));
                    }
                    var (code, reply) = handler.ProcessRequest(request);
                    LoopbackServer.Reply(context, code, (string)reply);
                });
            }

            public void Dispose() => _server.Dispose();
        }
    }
}
