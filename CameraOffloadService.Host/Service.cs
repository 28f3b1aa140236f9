/*
 * Builds the camera offload service from one HostConfiguration and owns its lifetime. The
 * constructor first creates the DMP wrapper, then the acquisition-run offloading, then its file
 * registration, then the metadata setter. It then wires their events so that a registered file can
 * lead to a metadata save, and the save's outcome goes back to the offloading. Each disposable
 * part is collected through Add in creation order. Dispose stops the metadata setter and then
 * disposes those parts newest first. Program registers one instance as a singleton, so the
 * controllers share these parts.
 */
using System;
using System.Collections.Generic;
using CameraOffloadService.CameraOffload.AcquisitionRun;
using CameraOffloadService.CameraOffload.FileRegistration;
using CameraOffloadService.Interfaces.Extensions;
using CameraOffloadService.Interfaces.MetadataJob;
using CameraOffloadService.Metadata;
using CameraOffloadService.ThirdPartyWrappers.DMP;
using Core.Shared.DMPProxies;
using Core.Shared.DMPProxies.Entities;
using Core.Shared.DMPProxies.Services;
using Core.Shared.Utilities.DateTimeZone;
using Core.Shared.Utilities.Dispatcher;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.FileAndDisk;
using Core.Shared.Utilities.Interfaces.FileAndDisk;
using Core.Shared.Utilities.Interfaces.Services;
using Core.Shared.Utilities.Performance;

namespace CameraOffloadService.Host
{
    /// <summary>
    /// The camera offload service's parts, created from the configuration and joined: the offloading
    /// hands offloaded files to the file registration, both talk to DMP through its wrapper, and the
    /// metadata setter saves a registered file's metadata at DMP when the configuration asks for it,
    /// reporting the outcome back to the offloading.
    /// </summary>
    public sealed class Service : IDisposable
    {
        /// <summary>
        /// Holds the parts in creation order, since Dispose walks this list backwards.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public HostConfiguration Configuration { get; }
        public DateTime StartedAtUtc { get; } = HighResolutionDateTime.NowInUtc;
        public PerformanceMeasurements PerformanceMeasurements { get; } = new PerformanceMeasurements();
        /// <summary>
        /// Reads free space from the drive whose root is the longest prefix of the full path, so a
        /// mount nested inside another drive's folder wins; the call fails for a folder that does
        /// not exist.
        /// </summary>
        public IFreeSpaceProvider FreeSpaceProvider { get; } = new DriveFreeSpaceProvider();
        public DMP DMP { get; }
        public AcquisitionRunOffloading7 Offloading { get; }
        public MetadataSetter Metadata { get; }

        public Service(HostConfiguration configuration)
        {
            Configuration = configuration;
            var timing = configuration.Timing;
            // Each DMP proxy gets its own HTTP client, and both clients are registered for
            // disposal. The properties client uses the PropertiesUrl built from
            // DMPEntityServiceUrl.
            DMP = new DMP(PerformanceMeasurements,
                new DMPOffloadProxy(configuration.DMPOffloadServiceUrl, Add(new DMPHttpClient())),
                new DMPProperties(Add(new DMPHttpClient()), EntitySettingsBuilder.Build(configuration.DMPEntityServiceUrl, null).PropertiesUrl),
                configuration.LogMetadata);
            // One copy configuration feeds both the retry service and the stream copy service, so
            // they read the same settings.
            var copy = new FileCopyConfiguration();
            Offloading = new AcquisitionRunOffloading7(new AcquisitionRunOffloadingDependencies
            {
                Dispatcher = Add(new Dispatcher("Offloading", "Acquisition runs")),
                OffloadDispatcher = Add(new Dispatcher("Offload", "File copies")),
                CameraOffloadingConfiguration = configuration.CameraOffloading,
                TimingConfiguration = timing,
                DMP = DMP,
                PerformanceMeasurements = PerformanceMeasurements,
                FreeSpaceProvider = FreeSpaceProvider,
                FileCopyService = new StreamCopyService(new RetryService(copy), copy)
            });
            // File registration takes the finished Offloading in two argument positions, so it can
            // only be attached after Offloading has been constructed.
            Offloading.FileRegistration = Add(new FileRegistration(Offloading, Offloading, DMP, timing));
            // The metadata setter's two dispatchers are registered for disposal like the others;
            // it reaches the offloading and DMP through the same instances built above.
            Metadata = new MetadataSetter((Add(new Dispatcher("Metadata", "Metadata")), Add(new Dispatcher("MetadataDMP", "Metadata at DMP")), Offloading, DMP, timing));

            Offloading.Events.AcquisitionFileRegistered += x =>
            {
                // The flag is read from the shared configuration object each time a file is
                // registered, not copied once at startup.
                if (configuration.CameraOffloading.PublishMetadataAtDMP)
                {
                    // The entity is the acquisition file: its id becomes EntityId, and its image
                    // type becomes the entity type. The run id and job id passed with it are what
                    // the outcome events below hand back.
                    Metadata.SaveMetadata(x.AcquisitionRunModel.AcquisitionRunId, x.CameraOffloadJobModel.CameraOffloadJobId, new MetadataJobParameters
                    {
                        EntityType = x.AcquisitionFileModel.AcquisitionImageType.GetEntityType(),
                        EntityId = x.AcquisitionFileModel.AcquisitionFileId,
                        Metadata = x.CameraOffloadJobModel.Metadata
                    });
                }
            };
            // Each outcome reaches the offloading by the same run id and job id pair that
            // SaveMetadata was given.
            Metadata.Events.MetadataSaved += x => Offloading.MetadataUpdates.MetadataSaved(x.AcquisitionRunModel.AcquisitionRunId, x.CameraOffloadJobModel.CameraOffloadJobId);
            Metadata.Events.MetadataSaveRetryNeeded += x => Offloading.MetadataUpdates.MetadataSaveRetryNeeded(x.AcquisitionRunModel.AcquisitionRunId, x.CameraOffloadJobModel.CameraOffloadJobId);
            Metadata.Events.MetadataSaveFailed += x => Offloading.MetadataUpdates.MetadataSaveFailed(x.AcquisitionRunModel.AcquisitionRunId, x.CameraOffloadJobModel.CameraOffloadJobId);
            // Only Metadata is started here, and only after its outcome handlers are attached, so
            // even the first save's result is routed back.
            new IStartStop[] { Metadata }.Start("the metadata service");
        }

        private T Add<T>(T disposable) where T : IDisposable
        {
            _disposables.Add(disposable);
            return disposable;
        }

        public void Dispose()
        {
            // Metadata is stopped before any dispatcher or client it was built with is disposed.
            new IStartStop[] { Metadata }.Stop();
            // Reverses the list in place. The disposal order is then: MetadataDMP dispatcher,
            // Metadata dispatcher, FileRegistration, Offload dispatcher, Offloading dispatcher,
            // properties client, offload proxy client.
            _disposables.Reverse();
            _disposables.ForEach(x => x.Dispose());
        }
    }
}
