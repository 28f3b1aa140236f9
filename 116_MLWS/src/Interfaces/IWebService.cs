/*
 * Declares the client of the machine-learning web service: server name and port, projects and
 * training data, training control, image inference, device and model configuration, and model
 * upload and download. Every method returns a Task except the two license checks. Image requests
 * come in overload pairs, one naming an image and one passing a Bitmap, with the same remaining
 * parameters. In three of the five pairs the caller chooses the result type T, which must
 * implement IImageData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MLWS.Models;

namespace MLWS.Interfaces
{
    /// <summary>
    /// Client of the machine-learning web service: training, inference and models.
    /// </summary>
    public interface IWebService
    {
        string ServerName { get; }

        long ServerPort { get; }

        int ServerPortNumber { get; }

        /// <summary>
        /// Project and data calls return lists of strings, while training control and most delete
        /// calls return bool; DeleteDataAsync returns a list.
        /// </summary>
        Task<IList<string>> CreateProjectAsync(Training training);

        Task<IList<string>> UploadTrainDataAsync(Training training);

        Task<bool> TrainDnnAsync(Training h);

        Task<int> IsTrainingDoneAsync();

        Task<ProgressData> GetTrainingStatusAsync();

        Task<bool> TerminateTrainingAsync();

        Task<bool> ResetTrainingAsync(ProjectDetails projectDetails);

        Task<bool> ApplyTrainingAsync(ApplyParams applyParams);

        Task<bool> PromoteTrainingAsync(Training training);

        Task<bool> DemoteTrainingAsync(Training training);

        Task<IList<string>> DeleteDataAsync(ProjectDetails projectDetails);

        Task<bool> DeleteProjectAsync(ProjectDetails projectDetails);

        Task<bool> DeleteModelAsync(ProjectDetails projectDetails);

        Task<IList<string>> ListDataAsync(ProjectDetails projectDetails);

        Task<IList<string>> ListClassesAsync();

        Task<string[]> ListClassModelsAsync(string className);

        Task<IList<DeviceClass>> ListClassesWithModelsAsync();

        Task<IList<MetaDataItem>> ListMetaDataAsync(ProjectDetails projectDetails);

        Task<IList<EvalDnnItem>> EvalDnnAsync(Training training);

        Task<IList<DataItem>> GetAllDataAsync(ProjectDetails projectDetails);

        Task<DataItem> GetDataAsync(ProjectDetails projectDetails);

        Task<string> GetVersionAsync();

        Task<IList<string>> GetAvailableDevicesForInferenceAsync();

        Task<IList<string>> GetAvailablePromotedDevicesForInferenceAsync();

        Task<IList<string>> GetLogsForInferenceAsync();

        /// <summary>
        /// Only image, model and pixel size are required; the rest default to empty strings, a zero
        /// anchor threshold and null rotation, thresholds and refine range. The IImageData
        /// constraint lets the reply carry the segmentation and key-point images as base64 and
        /// decoded.
        /// </summary>
        Task<T> GetImageInferenceDataAsync<T>(string imageName, string model, float pixelSize, string genericEndpoint = "", uint anchorThreshold = 0, string direction = "", float? rotation = null, FeatureThresholds featureThresholds = null, float? refineRange = null) where T : IImageData;

        /// <summary>
        /// Same request, taking an in-memory Bitmap instead of an image name.
        /// </summary>
        Task<T> GetImageInferenceDataAsync<T>(Bitmap bitmap, string model, float pixelSize, string genericEndpoint = "", uint anchorThreshold = 0, string direction = "", float? rotation = null, FeatureThresholds featureThresholds = null, float? refineRange = null) where T : IImageData;

        Task<T> GetDeviceLineROIAsync<T>(string imageName, float pixelSize, DeviceLineROI deviceLineROI) where T : IImageData;

        Task<T> GetDeviceLineROIAsync<T>(Bitmap imageName, float pixelSize, DeviceLineROI deviceLineROI) where T : IImageData;

        Task<T> GetPlanarOrientationAsync<T>(string imageName, float pixelSize, PlanarOrientation planarOrientation) where T : IImageData;

        Task<T> GetPlanarOrientationAsync<T>(Bitmap imageName, float pixelSize, PlanarOrientation planarOrientation) where T : IImageData;

        Task<AZAConfiguration> GetAZAConfigurationAsync();

        Task<ServerConfiguration> GetServerConfigurationAsync();

        Task<TrainedDeviceConfiguration> GetDeviceForInferenceConfigurationAsync(string trainedDeviceName);

        Task<IList<TrainedDeviceConfiguration>> GetAllDevicesForInferenceConfigurationAsync();

        Task<IList<DeviceConfiguration>> GetDeviceConfigurationAsync();

        Task<TrainingConfiguration> GetTrainingConfigurationAsync(string deviceName);

        Task<bool> CreateDeviceAsync(DeviceConfiguration configuration);

        Task<bool> DeleteDeviceAsync(string deviceName);

        Task<string> GetLatestPromotedModelOrDefaultAsync(string className);

        Task UploadModelAsync( Stream sourceStream, string fileName, CancellationToken cancellationToken = default, IProgress<long> progress = null, Action uploadStartedAction = null, Action uploadEndedAction = null );

        /// <summary>
        /// Its progress reports a (received, total) pair, and downloadStartedAction takes a string
        /// and a long, the same shapes HttpClientExtensions.DownloadAsync uses: there, total is -1
        /// when the server sends no length, and the string is the file name the server gives.
        /// </summary>
        Task<string> DownloadModelAsync( string className, string modelName, Stream targetStream, CancellationToken cancellationToken = default, IProgress<(long received, long total)> progress = null, Action<string, long> downloadStartedAction = null );

        /// <summary>
        /// Unlike the generic inference calls, this returns a fixed DeviceLineResponseDto and has
        /// no endpoint, rotation or refine-range parameters.
        /// </summary>
        Task<DeviceLineResponseDto> GetDeviceLineLineAsync(Bitmap currentImage, string model, float pixelSize, uint anchorThreshold = 0, string direction = "", FeatureThresholds featureThresholds = null);

        Task<DeviceLineResponseDto> GetDeviceLineLineAsync(string imageName, string model, float pixelSize, uint anchorThreshold = 0, string direction = "", FeatureThresholds featureThresholds = null);

        Task<LamellaPoseDto> GetLamellaPoseAsync(string imageName, string model, float pixelSize, uint anchorThreshold = 0);

        Task<LamellaPoseDto> GetLamellaPoseAsync(Bitmap image, string model, float pixelSize, uint anchorThreshold = 0);

        Task<bool> IsModelValidForUsage(string modelName);

        Task<List<Model>> GetAvailableModelsForInferenceAsync();

        /// <summary>
        /// The two license checks are the only synchronous methods; the second one takes no name.
        /// </summary>
        bool IsLicenseAvailableOnMachine(string licenseName);

        bool IsObjectDetectionLicenseAvailableOnMachine();

        Task<List<Model>> GetPromotedModelsForInferenceAsync();
    }
}
