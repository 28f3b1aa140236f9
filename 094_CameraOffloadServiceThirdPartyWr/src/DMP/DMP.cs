/*
 * Wraps two DMP proxies, one for jobs and file registration and one for properties, behind one
 * service that turns proxy exceptions into Result values instead of letting them escape. Each
 * public call runs inside a disposable performance measurement and logs a warning on failure.
 * Failures carry a flag that is true only when the exception was an HttpRequestException. Metadata
 * is mapped through PropertyValueExtensions.Map into one PropertiesModel and sent in a single
 * request. Version maps from both proxies are merged into one dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CameraOffloadService.Interfaces;
using CameraOffloadService.ThirdPartyWrappers.Extensions;
using CameraOffloadService.ThirdPartyWrappers.Interfaces.DMP;
using CameraOffloadService.ThirdPartyWrappers.Metadata;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.Interfaces.Property;
using Core.Shared.Utilities.Extensions;
using Core.Shared.Utilities.Interfaces;
using Core.Shared.Utilities.Interfaces.Logging;
using Core.Shared.Utilities.Interfaces.Performance;
using Core.Shared.Utilities.Logging;
using Resources = CameraOffloadService.ThirdPartyWrappers.Resources;

namespace CameraOffloadService.ThirdPartyWrappers.DMP
{
    public sealed class DMP : IDMP
    {
        /// <summary>
        /// Static, so all instances share one logger tagged with this type.
        /// </summary>
        private static ILogMessage Log { get; } = new LogMessage(Constants.LogOriginator, typeof(DMP));
        private IPerformanceMeasurements PerformanceMeasurements { get; }
        /// <summary>
        /// When true, SaveMetadataAsync logs a full metadata report before the entity id is
        /// validated.
        /// </summary>
        private bool LogMetadata { get; }
        private IDMPOffload DMPOffload { get; }
        private IDMPProperties DMPProperties { get; }

        public DMP(IPerformanceMeasurements performanceMeasurements, IDMPOffload dmpOffload, IDMPProperties dmpProperties, bool logMetadata)
        {
            PerformanceMeasurements = performanceMeasurements;
            DMPOffload = dmpOffload;
            DMPProperties = dmpProperties;
            LogMetadata = logMetadata;
        }

        /// <summary>
        /// Queries both proxies concurrently and merges their version maps. Any failure, whether
        /// from either call or from the merge, yields an empty dictionary rather than a partial
        /// one.
        /// </summary>
        public async Task<IReadOnlyDictionary<string, string>> GetVersionsAsync()
        {
            using (PerformanceMeasurements.StartDisposableMeasurement(PerformanceItems.GetDMPVersionsAsync, $"{nameof(DMPOffload)}, {nameof(DMPProperties)}."))
            {
                // Both tasks start before the await so they run in parallel, each given a
                // five-second timeout.
                var offload = DMPOffload.GetVersionsAsync(TimeSpan.FromSeconds(5));
                var properties = DMPProperties.GetVersionsAsync(TimeSpan.FromSeconds(5));
                try
                {
                    await Task.WhenAll(offload, properties);
                    // Distinct drops only identical key/value pairs. If both proxies report the
                    // same key with different values, ToDictionary throws, the catch below handles
                    // it, and the caller gets an empty dictionary. Reading Result does not block
                    // because WhenAll has already completed.
                    return offload.Result.Concat(properties.Result).Distinct().ToDictionary(x => x.Key, x => x.Value);
                }
                catch (Exception e)
                {
                    Log.Warning($"[{nameof(GetVersionsAsync)}] {Resources.Messages.DMPErrorMessage.FormatInvariant(e.ToString())}");
                    return new Dictionary<string, string>();
                }
            }
        }

        public async Task<Result<string>> StartJobAsync(string acquisitionRunId, string datasetId, string[] processors, string accessToken)
        {
            using (PerformanceMeasurements.StartDisposableMeasurement(PerformanceItems.DMPStartJobAsync, $"{nameof(acquisitionRunId)}: {acquisitionRunId} {nameof(datasetId)}: {datasetId}"))
            {
                try
                {
                    // The dataset id must parse as an integer. For input such as "12a", int.Parse
                    // throws FormatException, which lands in the catch with the
                    // HttpRequestException flag false.
                    var jobId = await DMPOffload.StartJobAsync(int.Parse(datasetId), processors, accessToken);

                    // A null or empty job id from the proxy counts as a failure even though no
                    // exception occurred.
                    return string.IsNullOrEmpty(jobId)
                        ? Result.Fail<string>(Resources.Messages.NoValidJobIdReceivedFromDMP)
                        : Result.Ok(jobId);
                }
                catch (Exception e)
                {
                    Log.Warning($"[{nameof(StartJobAsync)}] {acquisitionRunId} {Resources.Messages.DMPErrorMessage.FormatInvariant(e.ToString())}");
                    // The second argument is true only for HttpRequestException, separating HTTP
                    // transport failures from parsing or other errors.
                    return Result.Fail<string>(e.Message, e is HttpRequestException);
                }
            }
        }

        public async Task<Result> StopJobAsync(string acquisitionRunId, string jobId, string accessToken)
        {
            using (PerformanceMeasurements.StartDisposableMeasurement(PerformanceItems.DMPStopJobAsync, $"{nameof(acquisitionRunId)}: {acquisitionRunId} {nameof(jobId)}: {jobId}"))
            {
                try
                {
                    await DMPOffload.StopJobAsync(jobId, accessToken);
                    return Result.Ok();
                }
                catch (Exception e)
                {
                    Log.Warning($"[{nameof(StopJobAsync)}] {acquisitionRunId} {Resources.Messages.DMPErrorMessage.FormatInvariant(e.ToString())}");
                    return Result.Fail(e.Message, e is HttpRequestException);
                }
            }
        }

        public async Task<Result<string>> RegisterAcquisitionFileAsync(string acquisitionRunId, string jobId, string relativeFilePath, string accessToken)
        {
            using (PerformanceMeasurements.StartDisposableMeasurement(PerformanceItems.DMPRegisterFileAsync, relativeFilePath))
            {
                try
                {
                    // The proxy's file id is converted with ToString, so whatever type it returns
                    // reaches the caller as text.
                    var fileId = (await DMPOffload.RegisterFileAsync(jobId, relativeFilePath, accessToken)).ToString();
                    return Result.Ok(fileId);
                }
                catch (Exception e)
                {
                    Log.Warning($"[{nameof(RegisterAcquisitionFileAsync)}] {relativeFilePath} {Resources.Messages.DMPErrorMessage.FormatInvariant(e.ToString())}");
                    return Result.Fail<string>(e.Message, e is HttpRequestException);
                }
            }
        }

        public async Task<Result> SaveMetadataAsync(EntityType entityType, string entityId, IPropertyValue[] metadata, string accessToken)
        {
            if (LogMetadata)
            {
                Log.Information(MetadataLogger.ReportMetadata(entityType, entityId, metadata));
            }

            // Parsing happens before the measurement starts, so a rejected id is logged as an
            // error and is never timed or sent. For example, "1.5" and "1,000" both fail because
            // only NumberStyles.Integer is allowed.
            if (!int.TryParse(entityId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var intId))
            {
                var m = $"entityId ({entityId}) should be an integer.";
                Log.Error(m);
                return Result.Fail(m);
            }

            using (PerformanceMeasurements.StartDisposableMeasurement(PerformanceItems.DMPCreatePropertiesAsync, $"{entityType}, {entityId}."))
            {
                var createPropertiesModel = GetPropertiesModel(intId, metadata);
                // A mapping failure aborts the save before any request is made, so DMP never
                // receives a partial property set.
                if (!createPropertiesModel.IsSuccess) return Result.Fail(createPropertiesModel.Error);

                try
                {
                    await DMPProperties.SendPropertiesAsync(createPropertiesModel.Value, accessToken);
                    return Result.Ok();
                }
                catch (Exception e)
                {
                    Log.Warning($"[{nameof(SaveMetadataAsync)}] {entityId} {Resources.Messages.DMPErrorMessage.FormatInvariant(e.ToString())}");
                    return Result.Fail(e.Message, e is HttpRequestException);
                }
            }
        }

        /// <summary>
        /// Maps every metadata entry to a PropertyModel keyed by the integer entity id. The first
        /// entry that throws, such as one with an unsupported property type, or a null array, turns
        /// the whole batch into a failed Result carrying the exception message.
        /// </summary>
        private static Result<PropertiesModel> GetPropertiesModel(int entityId, IPropertyValue[] metadata)
        {
            try
            {
                return Result.Ok(new PropertiesModel { Properties = metadata.Select(m => m.Map(entityId)).ToList() });
            }
            catch (Exception e)
            {
                Log.Warning($"[{nameof(GetPropertiesModel)}] {entityId} {e.Message}");
                return Result.Fail<PropertiesModel>(e.Message);
            }
        }
    }
}
