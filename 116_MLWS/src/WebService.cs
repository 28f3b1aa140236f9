using MLWS.Exceptions;
using MLWS.Extensions;
using MLWS.Interfaces;
using MLWS.Licensing;
using MLWS.Models;
using MLWS.Utilities;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Media.Imaging;

namespace MLWS
{
    /// <summary>
    /// client class for interacting with the ML server API.
    /// </summary>
    public class WebService : IWebService
    {
        /// <summary>
        /// An <see cref="HttpClient" /> for HTTP requests
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// The license checker used to verify the licenses on this machine.
        /// </summary>
        private ILicenseChecker _licenseChecker;

        /// <summary>
        /// This is the name of the default request header that carries the encrypted license
        /// argument. It is added only when the object-detection license check passes.
        /// </summary>
        private const string _licenseHeaderKey = "Licenses";
        private const string _objectDetectionIdentifier = "object-detection";
        /// <summary>
        /// A model whose OutputType equals this value (and is not a factory model) needs the
        /// object-detection license. Every other output type is treated as licensed.
        /// </summary>
        private const string _objDetectionOutputType = "boxes";

        /// <summary>
        /// A list of models that results an image after processing
        /// </summary>
        private static readonly string[] ModelsThatHasImage =
        {
            "AutoTEMDeviceLine",
            "lamella-pose",
            "thin-window-line",
            "half-moon-lamella-pose",
            "half-moon-thin-window-line",
            "Metrocal",
            "GenericDevice",
            "GenericDeviceAnchors",
            "aza",
            "aza-si130",
            "aza_si120",
            "planar-3DNand-thin-window",
            "aal",
            "HalfMoonFingerPose"
        };

        /// <summary>
        /// Extensions are compared case-insensitively by ValidateImage, so ".TIF" passes as well.
        /// </summary>
        readonly IList<string> _validImageExtensions =
        new[] { ".bmp", ".tif", ".png", ".tiff", ".jpg", ".jpeg" };

        /// <summary>
        /// Initializes a new instance of the <see cref="WebService"/> class.
        /// Hostname with a port number is used to communicate with server api.
        /// </summary>
        /// <param name="serverName">The host name as string</param>
        /// <param name="serverPort">The port number as long.</param>
        [Obsolete("This constructor is deprecated, please use the overload with integer port number instead. This would throw an exception with a port number which could not be cast to an integer.")]
        public WebService(string serverName, long serverPort) : this(serverName, (int)serverPort)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebService"/> class.
        /// Hostname with a port number is used to communicate with server api.
        /// </summary>
        /// <param name="serverName">The host name as string</param>
        /// <param name="serverPort">The port number as integer.</param>
        /// <param name="httpClient">Client for interfacing with HTTP.</param>
        public WebService(string serverName, int serverPort, HttpClient httpClient = null)
        {
            ServerName = serverName;
            ServerPortNumber = serverPort;

            // When no HttpClient is passed in, a new one is created; a client that is passed in
            // gets its default headers changed below, and this affects every other user of that
            // client.
            _httpClient = httpClient ?? new HttpClient();

            // The Accept and Connection defaults are cleared before they are set, so a client that
            // is passed in keeps only these values and no duplicate entries.
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));
            _httpClient.DefaultRequestHeaders.Connection.Clear();
            _httpClient.DefaultRequestHeaders.Connection.Add("Keep-Alive");
            // This asks the server to keep idle connections open for up to 600 seconds, which
            // helps when calls such as training polls are made over and over.
            _httpClient.DefaultRequestHeaders.Add("Keep-Alive", "timeout=600");
            // The license checker has to be assigned before CheckLicenseAndAddHeaders runs,
            // because that method reads it to decide whether to add the license header.
            _licenseChecker = new LicenseChecker();
            // The license header is added once, at construction time. A license installed after
            // this instance was built is only sent by a new WebService.
            CheckLicenseAndAddHeaders();
        }

        /// <summary>
        /// Gets the name of the Server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        public string ServerName { get; internal set; }

        /// <summary>
        /// Gets the port number on the server with which this instance is connected.
        /// </summary>
        /// <value>
        /// The server port number.
        /// </value>
        [Obsolete("ServerPort is deprecated, please use ServerPortNumber instead.")]
        public long ServerPort => ServerPortNumber;

        /// <summary>
        /// Gets the port number on the server with which this instance is connected.
        /// </summary>
        /// <value>
        /// The server port number.
        /// </value>
        public int ServerPortNumber { get; internal set; }

        /// <summary>
        /// Gets the specified object from the server.
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="apiEnum">Type of API Request</param>
        /// <param name="training">Training parameters</param>
        /// <param name="projectDetails">Project details</param>
        /// <param name="device">Device configuration</param>
        /// <returns>Specified data</returns>
        private async Task<T> GetDataAsync<T>(Enum apiEnum, Training training = null, ProjectDetails projectDetails = null, DeviceConfiguration device = null)
        {
            // The content built here is discarded because GET requests have no body. Only the
            // query string built from the project and device details reaches the server.
            var uri = BuildUriAndContent(apiEnum, out _, training, projectDetails, device);
            return await RequestJsonDataAsync<T>(uri);
        }

        /// <summary>
        /// Posts the content to the server and return the <see cref="Data"/>.
        /// </summary>
        /// <param name="apiEnum">Type of API Request</param>
        /// <param name="training">Training parameters</param>
        /// <param name="projectDetails">Project details</param>
        /// <param name="device">Device configuration</param>
        /// <returns></returns>
        private async Task<Data> PostContentAndReturnDataAsync(TrainApiEnum apiEnum, Training training = null, ProjectDetails projectDetails = null, DeviceConfiguration device = null)
        {
            var uri = BuildUriAndContent(apiEnum, out var content, training, projectDetails, device);
            // The model is passed as null, so it never matches ModelsThatHasImage and no images
            // are decoded for these training calls.
            return await PostResultsAsync<Data>(uri, null, content);
        }

        /// <summary>
        /// Posts the content to the server and return the status of the operation.
        /// </summary>
        /// <param name="apiEnum">Type of API Request</param>
        /// <param name="training">Training parameters</param>
        /// <param name="projectDetails">Project details</param>
        /// <param name="device">Device configuration</param>
        /// <returns></returns>
        private async Task<bool> PostContentAndReturnStatusAsync(TrainApiEnum apiEnum, Training training = null, ProjectDetails projectDetails = null, DeviceConfiguration device = null) =>
            (await PostContentAndReturnDataAsync(apiEnum, training, projectDetails, device)).Success == 1;

        /// <summary>
        /// Sends a DELETE request to the specified <paramref name="uri" /> on the server,
        /// and returns the result, deserialized as the provided <typeparamref name="T" />.
        /// </summary>
        /// <typeparam name="T">The type into which the JSON result will be deserialized</typeparam>
        /// <param name="uri">The uri to be requested</param>
        /// <returns>The deserialized result of the DELETE request</returns>
        private async Task<T> DeleteData<T>(string uri) where T : IError
        {
            var deleteResult = await _httpClient.DeleteAsync(uri);
            EnsureSuccessfulResponse(deleteResult);
            return GetDataFromJson<T>(await deleteResult.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Creates a project in the ML server.
        /// </summary>
        /// <param name="training">Project details</param>
        /// <returns>List of created projects</returns>
        public async Task<IList<string>> CreateProjectAsync(Training training)
        {
            var data = await PostContentAndReturnDataAsync(TrainApiEnum.CreateProject, training);
            return data.SourceData;
        }

        /// <summary>
        /// Uploads data to the ML server.
        /// </summary>
        /// <param name="training">Project details</param>
        /// <returns>List of uploaded data</returns>
        public async Task<IList<string>> UploadTrainDataAsync(Training training)
        {
            var data = await PostContentAndReturnDataAsync(TrainApiEnum.UploadTrainData, training);
            // Items the server uploaded and items it updated are both reported as uploaded, with
            // uploaded items first.
            return data.UploadedData.Concat(data.UpdatedData).ToList();
        }

        /// <summary>
        /// Starts training for dnn using the T<see cref="Data"/> that has been set, 
        /// see <see cref="CreateProjectAsync(Training)"/> and 
        /// <see cref="UploadTrainDataAsync(Training)"/> . 
        /// This method cannot be called in a loop, or to reset a training 
        /// previously performed. Use <see cref="ResetTrainingAsync(ProjectDetails)"/> 
        /// to reset a project to a known state.
        /// </summary>
        /// <returns><c>true</c> is success <c>false</c> otherwise.</returns>
        public async Task<bool> TrainDnnAsync(Training h) => (await GetDataAsync<Data>(TrainApiEnum.TrainDnn)).Success == 1;

        /// <summary>
        /// Check if model training has been completed.
        /// </summary>
        /// <returns>1 if training is complete, 0 otherwise.</returns>
        public async Task<int> IsTrainingDoneAsync() => (await GetDataAsync<Data>(TrainApiEnum.TrainIsDone)).IsTrainingDone;

        /// <summary>
        /// Gets the training status from the ML server.
        /// </summary>
        /// <returns><see cref="ProgressData"/></returns>
        public async Task<ProgressData> GetTrainingStatusAsync()
        {
            var data = await GetDataAsync<Data>(TrainApiEnum.TrainGetStatus);
            return new ProgressData { ProgressList = data.TrainingProgressList, StatusMessages = data.TrainingStatusMessages };
        }

        /// <summary>
        /// Terminates the current training. This method returns <see cref="bool"/>, where
        /// <c>true</c> - indicates that the training was terminated else <c>false</c>.
        /// </summary>
        /// <returns><see cref="bool"/></returns>
        public async Task<bool> TerminateTrainingAsync() => await PostContentAndReturnStatusAsync(TrainApiEnum.TrainTerminate);

        /// <summary>
        /// Ends the current training, and un-does the configuration of the training process.
        /// </summary>
        /// <param name="projectDetails">Project details</param>
        /// <returns>
        /// <c>True</c> if reset was successful, <c>false</c> otherwise.
        /// </returns>
        public async Task<bool> ResetTrainingAsync(ProjectDetails projectDetails) => await PostContentAndReturnStatusAsync(TrainApiEnum.TrainReset, projectDetails: projectDetails);

        /// <summary>
        /// Applies the input parameters for trained model adjust its behavior.
        /// </summary>
        /// <param name="applyParams">The apply parameter</param>
        /// <returns>
        /// <c>True</c> if successful, <c>false</c> otherwise
        /// </returns>
        public async Task<bool> ApplyTrainingAsync(ApplyParams applyParams) => await PostContentAndReturnStatusAsync(TrainApiEnum.TrainApply, new Training { DataApplyParams = applyParams });

        /// <summary>
        /// Promote training by saving the existing trained model.
        /// </summary>
        /// <param name="training">Training parameters</param>
        /// <returns>
        /// <c>True</c> if successful, <c>false</c> otherwise
        /// </returns>
        public async Task<bool> PromoteTrainingAsync(Training training) => await PostContentAndReturnStatusAsync(TrainApiEnum.PromoteDnn, training);

        /// <summary>
        /// Demote training by actions defined on the server.
        /// </summary>
        /// <param name="training">Training parameters</param>
        /// <returns>
        /// <c>True</c> if successful, <c>false</c> otherwise
        /// </returns>
        public async Task<bool> DemoteTrainingAsync(Training training) => await PostContentAndReturnStatusAsync(TrainApiEnum.DemoteDnn, training);

        /// <summary>
        /// Deletes projects from the queues and the dataset.
        /// </summary>
        /// <param name="projectDetails">Project details</param>
        /// <returns>
        /// List of deleted data
        /// </returns>
        public async Task<IList<string>> DeleteDataAsync(ProjectDetails projectDetails) => (await PostContentAndReturnDataAsync(TrainApiEnum.DeleteData, projectDetails: projectDetails)).DeletedData;

        /// <summary>
        /// Deletes a project.
        /// </summary>
        /// <param name="projectDetails">Project details</param>
        /// <returns>
        /// <c>True</c> if successful, <c>false</c> otherwise
        /// </returns>
        public async Task<bool> DeleteProjectAsync(ProjectDetails projectDetails) => await PostContentAndReturnStatusAsync(TrainApiEnum.DeleteProject, projectDetails: projectDetails);

        /// <summary>
        /// Deletes a model.
        /// </summary>
        /// <param name="projectDetails">Project details</param>
        /// <returns>
        /// <c>True</c> if successful, <c>false</c> otherwise
        /// </returns>
        public async Task<bool> DeleteModelAsync(ProjectDetails projectDetails) => await PostContentAndReturnStatusAsync(TrainApiEnum.DeleteModel, projectDetails: projectDetails);

        /// <summary>
        /// Lists data as per the input parameters
        /// </summary>
        /// <param name="projectDetails">Project details</param>
        /// <returns>
        /// List of data
        /// </returns>
        public async Task<IList<string>> ListDataAsync(ProjectDetails projectDetails) => (await GetDataAsync<Data>(TrainApiEnum.ListData, projectDetails: projectDetails)).Images;

        /// <summary>
        /// List class details available in the server.
        /// </summary>
        /// <returns>
        /// List of <see cref="string"/>
        /// </returns>
        public async Task<IList<string>> ListClassesAsync() => (await GetDataAsync<Data>(TrainApiEnum.ListClasses)).Images;

        /// <summary>
        /// List all model names available in specified class.
        /// </summary>
        /// <param name="className">The class name.</param>
        /// <returns>Models,</returns>
        public async Task<string[]> ListClassModelsAsync(string className)
        {
            EnsureParameterNotNull(className, nameof(className));

            // The class name is sent as the class_name query parameter. An empty string passes the
            // null check but produces no parameter at all.
            var queryUri = CreateUriFromDeviceConfigAndProjectDetails(TrainApiEnum.ListClassModels, new ProjectDetails { ClassName = className });
            var result = await RequestJsonDataAsync<ClassModelsList>(queryUri);
            return result.Models;
        }

        /// <summary>
        /// List all available device class and models in it.
        /// </summary>
        /// <returns>Element containing the class, models and device classes.</returns>
        public async Task<IList<DeviceClass>> ListClassesWithModelsAsync()
        {
            // No query parameters are passed, so the query part of the URI ends up empty.
            var queryUri = CreateUriWithQueryParameters(TrainApiEnum.ListClassesAndModels);

            // This call checks the status with EnsureSuccessStatusCode directly, so any
            // ErrorMessage header from the server is not surfaced here, unlike calls that go
            // through EnsureSuccessfulResponse.
            var response = await _httpClient.GetAsync(queryUri).ConfigureAwait(false);
            var result = JsonConvert.DeserializeObject<IList<DeviceClass>>(
                                await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().ConfigureAwait(false));
            // Each model gets a back-reference to the class that owns it, so a caller holding only
            // a model can reach its DeviceClass. A null JSON body would make result null, and the
            // loop would then throw.
            foreach (var deviceClass in result)
            {
                foreach (var model in deviceClass.Models)
                {
                    model.DeviceClass = deviceClass;
                }
            }

            return result;
        }

        /// <summary>
        /// List all metadata.
        /// </summary>
        /// <param name="projectDetails">The project details.</param>
        /// <returns>
        /// <see cref="Data"/>
        /// </returns>
        public async Task<IList<MetaDataItem>> ListMetaDataAsync(ProjectDetails projectDetails) => (await GetDataAsync<Data>(TrainApiEnum.ListMetaData, projectDetails: projectDetails)).MetaDataList;

        /// <summary>
        /// Evaluate training results
        /// </summary>
        /// <param name="training">Training parameters</param>
        /// <returns>List of evaluation results</returns>
        public async Task<IList<EvalDnnItem>> EvalDnnAsync(Training training) => (await GetDataAsync<Data>(TrainApiEnum.EvalDnn, training)).EvalDnn;

        /// <summary>
        /// Gets all data asynchronous.
        /// </summary>
        /// <param name="projectDetails">Project details</param>
        /// <returns></returns>
        public async Task<IList<DataItem>> GetAllDataAsync(ProjectDetails projectDetails) => (await GetDataAsync<DataList>(TrainApiEnum.GetAllData, projectDetails: projectDetails)).ImageList;

        /// <summary>
        /// Gets the <see cref="DataItem"/>.
        /// </summary>
        /// <param name="projectDetails"><see cref="ProjectDetails"/></param>
        /// <returns><see cref="DataItem"/></returns>
        public async Task<DataItem> GetDataAsync(ProjectDetails projectDetails)
        {
            var data = await GetDataAsync<Data>(TrainApiEnum.GetData, projectDetails: projectDetails);

            // Each image field is decoded on its own. A missing or empty base64 field gives a null
            // Image instead of an exception.
            Image imageData = Base64ToImage(data.ImageBase64);
            Image segmentationImage = Base64ToImage(data.SegmentationImageBase64);
            Image keyPointImage = Base64ToImage(data.KeyPointImageBase64);
            return new DataItem { Image = imageData, SegmentationImage = segmentationImage, KeyPointImage = keyPointImage, UserTag = data.UserTag };

        }

        /// <summary>
        /// When a failed response carries an ErrorMessage header, its values are joined with ", "
        /// and thrown, so the server's own text replaces the generic status error. For example,
        /// values "a" and "b" become "a, b".
        /// </summary>
        private void EnsureSuccessfulResponse(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                if (response.Headers.Any(x => x.Key == "ErrorMessage"))
                {
                    var detailedError = response.Headers.First(h => h.Key == "ErrorMessage").Value;
                    throw new HttpRequestException(string.Join(", ", detailedError));
                }

                // This line is reached only for a failed status without an ErrorMessage header, so
                // it always throws here.
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// Requests the json data from the server for the specified <paramref name="uri" />.
        /// </summary>
        /// <typeparam name="T">The type into which the JSON result will be deserialized</typeparam>
        /// <param name="uri">The uri to be requested</param>
        /// <returns>The deserialized result of the GET request</returns>
        private async Task<T> RequestJsonDataAsync<T>(string uri)
        {
            var response = await _httpClient.GetAsync(uri);
            EnsureSuccessfulResponse(response);
            return GetDataFromJson<T>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Gets the server version.
        /// </summary>
        /// <returns>
        /// Version.
        /// </returns>
        public async Task<string> GetVersionAsync()
        {
            var uri = CreateUriWithQueryParameters(TrainApiEnum.Version);

            var response = await _httpClient.GetAsync(uri);
            EnsureSuccessfulResponse(response);

            var getVersionResult = JsonConvert.DeserializeObject<VersionInformation>(await response.Content.ReadAsStringAsync());

            return getVersionResult.Version;
        }

        /// <summary>
        /// Gets the list of device for inference.
        /// </summary>
        /// <returns>
        /// List of Devices available
        /// </returns>
        public async Task<IList<string>> GetAvailableDevicesForInferenceAsync() => await GetDataAsync<IList<string>>(ApiEnum.AvailableDevices);

        /// <summary>
        /// Gets the list of devices for inference which are promoted.
        /// </summary>
        /// <returns>
        /// List of Devices promoted
        /// </returns>
        public async Task<IList<string>> GetAvailablePromotedDevicesForInferenceAsync() => await GetDataAsync<IList<string>>(ApiEnum.AvailablePromotedDevices);

        /// <summary>
        /// Gets the logs for inference.
        /// </summary>
        /// <returns>
        /// Logs list.
        /// </returns>
        public async Task<IList<string>> GetLogsForInferenceAsync() => (await GetDataAsync<Data>(ApiEnum.Logs)).Logs;

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="imageName">Name of the input image</param>
        /// <param name="model">Model used for processing.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="anchorThreshold">The anchors threshold.</param>
        /// <param name="direction">The direction in which the roi features are found.</param>
        /// <param name="rotation">The rotation from zero degrees.</param>
        /// <param name="featureThresholds">The features score thresholds.</param>
        /// <param name="refineRange">Range in um for Refine ROI.</param>
        /// <returns>The DeviceData with the processed data</returns>
        /// <exception cref="System.IO.FileNotFoundException">
        /// File does not exist; imageName
        /// or
        /// File is not a valid image format; imageName
        /// </exception>
        public async Task<T> GetImageInferenceDataAsync<T>(string imageName, string model, float pixelSize, string genericEndpoint = "",
                                                            uint anchorThreshold = 0, string direction = "", float? rotation = null,
                                                            FeatureThresholds featureThresholds = null, float? refineRange = null)
            where T : IImageData
        {
            ValidateImage(imageName);
            // The path is made absolute against the current directory and wrapped as a file URI,
            // matching the File.Exists check that ValidateImage makes first.
            var currentImage = new BitmapImage(new Uri(Path.GetFullPath(imageName)));
            return await GetImageInferenceDataAsync<T>(currentImage, model, pixelSize, genericEndpoint, anchorThreshold, direction, rotation, featureThresholds, refineRange);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="bitmap">The input image.</param>
        /// <param name="model">Model used for processing.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="anchorThreshold">The anchors threshold.</param>
        /// <param name="direction">The direction in which the roi features are found.</param>
        /// <param name="rotation">The rotation from zero degrees.</param>
        /// <param name="featureThresholds">The features score thresholds.</param>
        /// <param name="refineRange">Range in um for Refine ROI.</param>
        /// <returns>The results of the type <see cref="Data" /> after processing the bitmap.</returns>
        public async Task<T> GetImageInferenceDataAsync<T>(Bitmap bitmap, string model, float pixelSize, string genericEndpoint = "",
            uint anchorThreshold = 0, string direction = "", float? rotation = null, FeatureThresholds featureThresholds = null, float? refineRange = null)
            where T : IImageData
        {
            // The Bitmap is re-encoded as TIFF in memory before being turned into a WPF
            // BitmapImage.
            BitmapImage currentImage = GetBitmapImage(bitmap);
            return await GetImageInferenceDataAsync<T>(currentImage, model, pixelSize, genericEndpoint, anchorThreshold, direction, rotation, featureThresholds, refineRange);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="imageName">Name of the input image</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="deviceLineROI">The Device line ROI details.</param>
        /// <returns>The DeviceData with the processed data</returns>
        /// <exception cref="System.IO.FileNotFoundException">
        /// File does not exist; imageName
        /// or
        /// File is not a valid image format; imageName
        /// </exception>
        public async Task<T> GetDeviceLineROIAsync<T>(string imageName, float pixelSize, DeviceLineROI deviceLineROI)
            where T : IImageData
        {
            ValidateImage(imageName);
            var currentImage = new BitmapImage(new Uri(Path.GetFullPath(imageName)));
            return await GetDeviceLineROIAsync<T>(currentImage, pixelSize, deviceLineROI);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="imageName">The input image.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="deviceLineROI">The Device line ROI details.</param>
        /// <returns>The results of the type <see cref="Data" /> after processing the bitmap.</returns>
        public async Task<T> GetDeviceLineROIAsync<T>(Bitmap imageName, float pixelSize, DeviceLineROI deviceLineROI) where T : IImageData
        {
            return await GetDeviceLineROIAsync<T>(GetBitmapImage(imageName), pixelSize, deviceLineROI);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="imageName">Name of the input image</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="planarOrientation">The Planar Orientation details.</param>
        /// <returns>The DeviceData with the processed data</returns>
        /// <exception cref="System.IO.FileNotFoundException">
        /// File does not exist; imageName
        /// or
        /// File is not a valid image format; imageName
        /// </exception>
        public async Task<T> GetPlanarOrientationAsync<T>(string imageName, float pixelSize, PlanarOrientation planarOrientation)
            where T : IImageData
        {
            ValidateImage(imageName);
            var currentImage = new BitmapImage(new Uri(Path.GetFullPath(imageName)));
            return await GetPlanarOrientationAsync<T>(currentImage, pixelSize, planarOrientation);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="imageName">The input image.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="planarOrientation">The Planar Orientation details.</param>
        /// <returns>The results of the type <see cref="Data" /> after processing the bitmap.</returns>
        public async Task<T> GetPlanarOrientationAsync<T>(Bitmap imageName, float pixelSize, PlanarOrientation planarOrientation) where T : IImageData
        {
            return await GetPlanarOrientationAsync<T>(GetBitmapImage(imageName), pixelSize, planarOrientation);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="currentImage">Bitmap image for which the Data needed.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="deviceLineROI">The Device line ROI details.</param>
        /// <returns>The DeviceData with the processed data</returns>
        private async Task<T> GetDeviceLineROIAsync<T>(BitmapImage currentImage, float pixelSize, DeviceLineROI deviceLineROI) where T : IImageData
        {
            // The file name sent is always "image.tif", no matter what the source was.
            // Path.GetFileName leaves this literal unchanged.
            var jsonContent = JsonConvert.SerializeObject(new DeviceLineROIRequest(deviceLineROI)
            {
                FileName = Path.GetFileName("image.tif"),
                Image = ImageToBase64(currentImage),
                PixelSize = pixelSize
            });

            var uri = CreateUriBuilder(ApiEnum.DeviceLineRoi).ToString();
            // The "deviceline-roi" model name is not in ModelsThatHasImage, so no images are
            // decoded for this response.
            return await PostResultsAsync<T>(uri, "deviceline-roi", jsonContent);
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="currentImage">Bitmap image for which the Data needed.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <param name="planarOrientation">The Planar Orientation details.</param>
        /// <returns>The DeviceData with the processed data</returns>
        private async Task<T> GetPlanarOrientationAsync<T>(BitmapImage currentImage, float pixelSize, PlanarOrientation planarOrientation) where T : IImageData
        {
            var jsonContent = JsonConvert.SerializeObject(new PlanarOrientationRequest(planarOrientation)
            {
                FileName = Path.GetFileName("image.tif"),
                Image = ImageToBase64(currentImage),
                PixelSize = pixelSize
            });

            var uri = CreateUriBuilder(ApiEnum.AAL).ToString();
            // "aal" is in ModelsThatHasImage, so segmentation and key-point images in this
            // response are decoded.
            return await PostResultsAsync<T>(uri, "aal", jsonContent);
        }

        /// <summary>
        /// Post results as an asynchronous operation.
        /// </summary>
        /// <typeparam name="T">Type of data to be received</typeparam>
        /// <param name="uri">The Uniform Resource Information of the Machine Learning Server</param>
        /// <param name="model">The model</param>
        /// <param name="jsonContent">The JSON content which has the details on the current image and the model used for the processing.</param>
        /// <returns>The data of the type which is passed.</returns>
        private async Task<T> PostResultsAsync<T>(string uri, string model, HttpContent jsonContent) where T : IImageData
        {
            var response = await _httpClient.PostAsync(uri, jsonContent);

            return await ParseResponseAndDecodeImagesOrThrowAsync<T>(model, response);
        }

        /// <summary>
        /// Post results as an asynchronous operation.
        /// </summary>
        /// <typeparam name="T">Type of data to be received</typeparam>
        /// <param name="uri">The Uniform Resource Information of the Machine Learning Server</param>
        /// <param name="model">The model</param>
        /// <param name="jsonContent">The JSON content which has the details on the current image and the model used for the processing.</param>
        /// <returns>The data of the type which is passed.</returns>
        private async Task<T> PostResultsAsync<T>(string uri, string model, string jsonContent) where T : IImageData
        {
            // The body is always sent as UTF-8 JSON.
            return await PostResultsAsync<T>(uri, model, new StringContent(jsonContent, Encoding.UTF8, "application/json"));

        }

        /// <summary>
        /// This method parses the response and throws exception if not successful.
        /// </summary>
        /// <typeparam name="T">T is the Data type needed.</typeparam>
        /// <param name="model">The model.</param>
        /// <param name="response">Response Object.</param>
        /// <returns>Data. Throws exception if there is an error other wise the data with the intended type is returned. </returns>
        private async Task<T> ParseResponseAndDecodeImagesOrThrowAsync<T>(string model, HttpResponseMessage response) where T : IImageData
        {
            // The activity spans both the status check and deserialization. Any failure, including
            // a thrown HTTP error, ends inside this span.
            using (var activity = DiagnosticsConfig.StartActivity("Parsing and decoding Image"))
            {
                // The status is checked before the body is read, so a server error is raised as
                // HttpRequestException and is never deserialized as T.
                EnsureSuccessfulResponse(response);

                var responseString = await response.Content.ReadAsStringAsync();
                return GetDataBasedOnModel<T>(model, responseString);
            }
        }

        /// <summary>
        /// Gets the data asynchronous of the <see cref="Data" /> after processing the input image using the input models.
        /// This method the image as a parameter and returns the processed data for the Data.
        /// </summary>
        /// <typeparam name="T">Type of the Data.</typeparam>
        /// <param name="currentImage">Bitmap image for which the Data needed.</param>
        /// <param name="model">Model used for processing.</param>
        /// <param name="pixelSize">Input pixels size.</param>
        /// <returns>
        /// The DeviceData with the processed data
        /// </returns>
        private async Task<T> GetImageInferenceDataAsync<T>(BitmapImage currentImage, string model, float pixelSize, string genericEndpoint = "",
            uint anchorThreshold = 0, string direction = "", float? rotation = null, FeatureThresholds featureThresholds = null, float? refineRange = null) where T : IImageData
        {
            using (var activity = DiagnosticsConfig.StartActivity("Getting image inference data"))
            {
                // If the model name matches no case in the switch, the URI points at the server
                // root and the body is an empty string.
                var uri = CreateUriAndPrepareContent(currentImage, model, pixelSize, out var content, genericEndpoint, anchorThreshold, direction, rotation, featureThresholds, refineRange);

                var response = await _httpClient.PostAsync(uri, content);

                // The same model string chooses both the endpoint and whether images are decoded
                // from the response.
                return await ParseResponseAndDecodeImagesOrThrowAsync<T>(model, response);
            }
        }

        /// <summary>
        /// Gets the Automated band adjust(AZA) configuration on the server.
        /// </summary>
        /// <returns><see cref="AZAConfiguration"/></returns>
        public async Task<AZAConfiguration> GetAZAConfigurationAsync()
        {
            var queryUri = CreateUriBuilder(TrainApiEnum.AZAConfiguration).ToString();
            return await RequestJsonDataAsync<AZAConfiguration>(queryUri);
        }

        /// <summary>
        /// Gets the server configuration.
        /// </summary>
        /// <returns><see cref="ServerConfiguration"/></returns>
        public async Task<ServerConfiguration> GetServerConfigurationAsync()
        {
            var queryUri = CreateUriBuilder(TrainApiEnum.ServerConfiguration).ToString();
            return await RequestJsonDataAsync<ServerConfiguration>(queryUri);
        }

        /// <summary>
        /// Gets the details on a device metrology configuration available on server for inference.
        /// </summary>
        /// <returns><see cref="TrainedDeviceConfiguration"/></returns>
        public async Task<TrainedDeviceConfiguration> GetDeviceForInferenceConfigurationAsync(string trainedDeviceName)
        {
            var projectDetails = new ProjectDetails { ProjectName = trainedDeviceName };
            var uri = CreateUriFromDeviceConfigAndProjectDetails(TrainApiEnum.TrainedDeviceConfiguration, projectDetails);

            return await RequestJsonDataAsync<TrainedDeviceConfiguration>(uri);
        }

        /// <summary>
        /// Gets the details on all the device metrology configuration available on server for inference.
        /// </summary>
        /// <returns><see cref="TrainedDeviceConfiguration"/></returns>
        public async Task<IList<TrainedDeviceConfiguration>> GetAllDevicesForInferenceConfigurationAsync()
        {
            var queryUri = CreateUriBuilder(TrainApiEnum.AllTrainedDeviceConfigurations).ToString();
            return await RequestJsonDataAsync<IList<TrainedDeviceConfiguration>>(queryUri);
        }

        /// <summary>
        /// Gets the list of <see cref="DeviceConfiguration"/>.
        /// </summary>
        /// <returns><see cref="DeviceConfiguration"/></returns>
        public async Task<IList<DeviceConfiguration>> GetDeviceConfigurationAsync() => (await GetDataAsync<Data>(TrainApiEnum.DeviceConfiguration)).DeviceConfigurationList;

        /// <summary>
        /// Gets the <see cref="TrainingConfiguration"/>.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns><see cref="TrainingConfiguration"/></returns>
        public async Task<TrainingConfiguration> GetTrainingConfigurationAsync(string deviceName)
        {
            var deviceConfig = new DeviceConfiguration { DeviceName = deviceName };
            var uri = CreateUriFromDeviceConfiguration(TrainApiEnum.TrainingConfiguration, deviceConfig);

            return await RequestJsonDataAsync<TrainingConfiguration>(uri);
        }

        /// <summary>
        /// Creates the <see cref="DeviceConfiguration" />.
        /// </summary>
        /// <param name="configuration">The configuration <see cref="DeviceConfiguration" />.</param>
        /// <returns>Sucess<c>true</c> if the device is created successfully on the server else <c>false</c>.</returns>
        public async Task<bool> CreateDeviceAsync(DeviceConfiguration configuration)
        {
            var uri = BuildUriAndContent(TrainApiEnum.DeviceConfiguration, out var content, deviceConfiguration: configuration);

            // The DeviceConfiguration value serves both for the POST here and for the DELETE in
            // DeleteDeviceAsync. Only the HTTP verb and the body differ.
            return (await PostResultsAsync<Data>(uri, null, content)).Success == 1;
        }

        /// <summary>
        /// Deletes the specified <see cref="DeviceConfiguration" />.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns><c>True</c> if the device is deleted successfully else <c>false</c>.</returns>
        public async Task<bool> DeleteDeviceAsync(string deviceName)
        {
            var deviceConfig = new DeviceConfiguration { DeviceName = deviceName };
            // The device name goes only in the device_name query parameter. The DELETE request has
            // no body.
            var uri = CreateUriFromDeviceConfiguration(TrainApiEnum.DeviceConfiguration, deviceConfig);

            return (await DeleteData<Data>(uri))
                                .Success == 1;
        }

        /// <summary>
        /// Gets the default or latest promoted model for a specified <paramref name="className"/>.
        /// </summary>
        /// <param name="className">The class name.</param>
        /// <returns>The name of the default model if available.</returns>
        public async Task<string> GetLatestPromotedModelOrDefaultAsync(string className)
        {
            EnsureParameterNotNull(className, nameof(className));

            var queryUri = CreateUriFromDeviceConfigAndProjectDetails(TrainApiEnum.LatestPromotedModel, new ProjectDetails { ClassName = className });
            var result = await RequestJsonDataAsync<LatestPromotedModel>(queryUri);
            // If the server returns JSON null, GetDataFromJson throws before this point, so the
            // null-conditional only matters for a result whose ModelName field is missing.
            return result?.ModelName;
        }

        /// <summary>
        /// Stream the model file to the server.
        /// </summary>
        /// <param name="sourceStream">The source stream containing the contents of the model file.</param>
        /// <param name="fileName">The filename to be used for the uploaded contents.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <param name="progress">An optional progress callback that will be called regularly.</param>
        /// <param name="uploadStartedAction">An action to be performed when the upload starts.</param>
        /// <param name="uploadEndedAction">An action to be performed when the upload ends.</param>
        public async Task UploadModelAsync(
            Stream sourceStream,
            string fileName,
            CancellationToken cancellationToken = default,
            IProgress<long> progress = null,
            Action uploadStartedAction = null,
            Action uploadEndedAction = null
        )
        {
            // This is the chunk size, in bytes, that ProgressableStreamContent uses when it reads
            // the source stream and reports progress.
            const int bufferSize = 4096;

            EnsureParameterNotNull(sourceStream, nameof(sourceStream));

            var yourUri = CreateUriWithQueryParameters(TrainApiEnum.UploadModel);

            var progressableContent = new ProgressableStreamContent(
                sourceStream, bufferSize, progress, uploadStartedAction, uploadEndedAction
            );

            // The model file is sent as a tar archive in the "model_file" form field, under the
            // caller's file name.
            progressableContent.Headers.ContentType = new MediaTypeHeaderValue("application/x-tar");

            var multiformDataContent = new MultipartFormDataContent
            {
                { progressableContent, "model_file", fileName }
            };

            var result = await _httpClient.PostAsync(yourUri, multiformDataContent, cancellationToken).ConfigureAwait(false);

            // A 400 response means the server refused the model file. Its JSON message is passed
            // on as ModelFileNotAcceptedException. If the body deserializes to null, the message
            // is null.
            if (result.StatusCode == HttpStatusCode.BadRequest)
            {
                throw new ModelFileNotAcceptedException(
                    JsonConvert.DeserializeObject<UploadModelResult>(
                        await result.Content.ReadAsStringAsync().ConfigureAwait(false)
                    )?.Message
                );
            }

            // Any other failed status throws the generic HttpRequestException, without reading an
            // ErrorMessage header.
            result.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Download the selected model
        /// </summary>
        /// <param name="className">Class name</param>
        /// <param name="modelName">Model name</param>
        /// <param name="targetStream">The target stream.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <param name="progress">An optional progress callback that will be called regularly.</param>
        /// <param name="downloadStartedAction">An action to be performed when the download starts.</param>
        /// <returns>
        /// The name of the downloaded file, used for the internal logic of this webservice. It can be ignored usually.
        /// </returns>
        public async Task<string> DownloadModelAsync(
            string className,
            string modelName,
            Stream targetStream,
            CancellationToken cancellationToken = default,
            IProgress<(long received, long total)> progress = null,
            Action<string, long> downloadStartedAction = null
        )
        {
            EnsureParameterNotNull(className, nameof(className));
            EnsureParameterNotNull(targetStream, nameof(targetStream));

            // Parameters with a null or empty value are dropped, so a null modelName leaves out
            // model_name altogether.
            var uri = CreateUriWithQueryParameters(
                TrainApiEnum.DownloadModel,
                ("class_name", className),
                ("model_name", modelName)
            );

            // Progress reports come as (received, total) pairs. The returned file name comes from
            // the download helper and the caller usually does not need it.
            return await _httpClient
                .DownloadAsync(uri, targetStream, progress, cancellationToken, downloadStartedAction);
        }

        /// <summary>
        /// Creates the URI with query string generated with the name value pair generated.
        /// This method also returns the query string.
        /// </summary>
        /// <param name="queryParameters">The query kv parameters</param>
        /// <returns>Uri with the query string attached.</returns>
        private (UriBuilder QueryUri, NameValueCollection QueryItems) CreateUriAndQueryParameters(Enum apiMethod, params (string key, string value)[] queryParameters)
        {
            // ParseQueryString on an empty string returns an empty, writable collection whose
            // ToString produces URL-encoded key=value pairs joined by '&'.
            var queryItems = HttpUtility.ParseQueryString(string.Empty);

            if (queryParameters.Any())
            {
                if (queryParameters.Any(kvp => !string.IsNullOrEmpty(kvp.value)))
                {
                    // Only pairs with a non-empty value are added. For example, ("a","1"),("b","")
                    // becomes "a=1".
                    foreach (var (key, value) in queryParameters.Where(kvp => !string.IsNullOrEmpty(kvp.value)))
                    {
                        queryItems.Add(key, value);
                    }
                }
            }

            var queryUriBuilder = CreateUriBuilder(apiMethod);
            return (queryUriBuilder, queryItems);
        }

        /// <summary>
        /// Creates the URI with query string generated with the name value pair generated.
        /// This method returns the query string.
        /// </summary>
        /// <param name="apiMethod">The API method.</param>
        /// <param name="queryParameters">The query kv parameters.</param>
        /// <returns>Uri with the query string attached.</returns>
        private string CreateUriWithQueryParameters(Enum apiMethod, params (string key, string value)[] queryParameters)
        {
            var (queryUriBuilder, queryItems) = CreateUriAndQueryParameters(apiMethod, queryParameters);
            // Setting Query to an empty string leaves the URI without a '?'.
            queryUriBuilder.Query = queryItems.ToString();
            return queryUriBuilder.ToString();
        }

        /// <summary>
        /// Ensures the parameter is not null.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <exception cref="ArgumentNullException">The parameter is null.</exception>
        private static void EnsureParameterNotNull(object parameter, string parameterName)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Gets the bitmap image from Bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <returns>BitmapImage</returns>
        private static BitmapImage GetBitmapImage(Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                // The image is saved as TIFF so that no lossy compression happens before it is
                // re-encoded and sent.
                bitmap.Save(memory, ImageFormat.Tiff);
                memory.Position = 0;
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                // OnLoad decodes all pixels during EndInit, so the bitmap stays usable after the
                // MemoryStream is disposed when the using block ends.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                return bitmapImage;
            }
        }

        /// <summary>
        /// Gets the data based on model, since the output of each model are different, this methods picks the result
        /// according to the model.
        /// </summary>
        /// <typeparam name="T"> Type of the data</typeparam>
        /// <param name="model">The model used for the processing of the image.</param>
        /// <param name="jsonResponse">The data in the form string</param>
        /// <returns>An object of the type passed as argument</returns>
        private static T GetDataBasedOnModel<T>(string model, string jsonResponse)
        {
            var deserializedData = GetDataFromJson<T>(jsonResponse);
            // Images are decoded only when T implements IImageData and the model is listed. Other
            // results keep only their base64 strings.
            if (deserializedData is IImageData resultData && ModelsThatHasImage.Contains(model))
            {
                resultData.SegmentationImage = Base64ToImage(resultData.SegmentationImageBase64);
                resultData.KeyPointImage = Base64ToImage(resultData.KeyPointImageBase64);
            }

            return deserializedData;
        }

        /// <summary>
        /// Gets the data from the json.
        /// </summary>
        /// <typeparam name="T">Type of the object</typeparam>
        /// <param name="jsonResponse">The json response from the server.</param>
        /// <returns>Deserialized Object.</returns>
        private static T GetDataFromJson<T>(string jsonResponse)
        {
            var deserializedData = JsonConvert.DeserializeObject<T>(jsonResponse);
            // A JSON body of "null" or an empty body deserializes to null and is turned into an
            // exception here. The message always shows the null value, so only the type name
            // carries information.
            if (deserializedData is null)
            {
                throw new InvalidOperationException($"Could not deserialize to {typeof(T).Name}: {deserializedData}");
            }

            return deserializedData;
        }

        public async Task<DeviceLineResponseDto> GetDeviceLineLineAsync(Bitmap currentImage, string model, float pixelSize,
        uint anchorThreshold = 0, string direction = "", FeatureThresholds featureThresholds = null)
        {
            // This endpoint is built from a literal path plus the model name, not from ApiEnum.
            // The model string is placed into the path unescaped by this code.
            var uriBuilder = CreateUriBuilder();
            uriBuilder.Path = $"/api/v1/lamella-devicelineline/{model}";


            var request = new DeviceLineRequestDto
            {
                FileName = "image.tif",
                PixelSize = pixelSize,
                Image = ImageToBase64(GetBitmapImage(currentImage)),
                AnchorThreshold = anchorThreshold,
                Direction = direction,
                FeatureThresholds = featureThresholds,
            };

            return await PostRequestAsJson<DeviceLineResponseDto>(uriBuilder, request);
        }

        /// <summary>
        /// Sends a POST request to the given uri with the specified object getting serialized to JSON.
        /// </summary>
        /// <typeparam name="T">The expected response type.</typeparam>
        /// <param name="uriBuilder">The uri to participate in the request.</param>
        /// <param name="request">The object being serialized.</param>
        /// <returns>The deserialized response.</returns>
        private async Task<T> PostRequestAsJson<T>(UriBuilder uriBuilder, object request)
        {
            string payload = JsonConvert.SerializeObject(request);

            // Each such request is cancelled after 4.5 minutes, which shows up as a
            // TaskCanceledException. The HttpClient's own Timeout also still applies.
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMinutes(4.5));

            var response = await _httpClient.PostAsync(uriBuilder.Uri, new StringContent(payload, Encoding.UTF8, "application/json"), cancellationTokenSource.Token);

            EnsureSuccessfulResponse(response);

            // Unlike GetDataFromJson, this returns null without throwing when the body is JSON
            // null.
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());

        }

        public async Task<DeviceLineResponseDto> GetDeviceLineLineAsync(string imageName, string model, float pixelSize,
            uint anchorThreshold = 0, string direction = "", FeatureThresholds featureThresholds = null)
        {
            ValidateImage(imageName);
            // The Bitmap copy is made from the file image, and both are disposed when the call
            // completes, which releases the file handle.
            using (var fileImage = Image.FromFile(imageName))
            using (var currentImage = new Bitmap(fileImage))
            {
                return await GetDeviceLineLineAsync(currentImage, model, pixelSize, anchorThreshold, direction, featureThresholds);
            }
        }

        public async Task<LamellaPoseDto> GetLamellaPoseAsync(string imageName, string model, float pixelSize, uint anchorThreshold = 0)
        {
            ValidateImage(imageName);
            using (var fileImage = Image.FromFile(imageName))
            using (var currentImage = new Bitmap(fileImage))
            {
                return await GetLamellaPoseAsync(currentImage, model, pixelSize, anchorThreshold);
            }
        }

        /// <summary>
        /// Gets the specimen original image, pitch, roll and roll confidence after processing the sample
        /// Image with the model(LamellaPose).
        /// </summary>
        /// <param name="image">The current image.</param>
        /// <param name="model">The model.</param>
        /// <param name="pixelSize">Size of the pixel.</param>
        /// <param name="anchorThreshold">The anchor threshold.</param>
        /// <returns>Specimen original image, pitch, roll and roll confidence.</returns>
        public async Task<LamellaPoseDto> GetLamellaPoseAsync(Bitmap image, string model, float pixelSize, uint anchorThreshold = 0)
        {
            var uriBuilder = CreateUriBuilder();
            // The path is built from the model name in the same way as GetDeviceLineLineAsync.
            uriBuilder.Path = $"/api/v1/lamella-pose/{model}";

            var request = new LamellaPoseRequestDto
            {
                FileName = "image.tif",
                PixelSize = pixelSize,
                Image = ImageToBase64(GetBitmapImage(image)),
                AnchorThreshold = anchorThreshold,
            };

            return await PostRequestAsJson<LamellaPoseDto>(uriBuilder, request);
        }

        private string CreateUriAndPrepareContent(BitmapImage currentImage, string model, float pixelSize, out HttpContent content,
            string genericEndpoint = "", uint anchorThreshold = 0, string direction = "", float? rotation = null, FeatureThresholds featureThresholds = null, float? refineRange = null)
        {
            var uriBuilder = CreateUriBuilder();

            string queryRequest = string.Empty;
            // The image is encoded before the model is matched, so an unknown model still pays for
            // the TIFF encoding.
            var encodedImage = ImageToBase64(currentImage);
            var fileName = Path.GetFileName("image.tif");

            switch (model)
            {
                case "AutoTEMDeviceLine":
                    uriBuilder.Path = ApiEnum.AutoTemDeviceLine.Endpoint();
                    // The pose and line cases send pixel size, anchor threshold and refine range.
                    // Direction, rotation and feature thresholds are left at their defaults.
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "lamella-pose":
                    uriBuilder.Path = ApiEnum.LamellaPose.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "half-moon-lamella-pose":
                    uriBuilder.Path = ApiEnum.HalfMoonLamellaPose.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "thin-window-line":
                    uriBuilder.Path = ApiEnum.ThinWindowLine.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "half-moon-thin-window-line":
                    uriBuilder.Path = ApiEnum.HalfMoonThinWindowLine.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "deviceline-roi":
                    uriBuilder.Path = ApiEnum.DeviceLineRoi.Endpoint();
                    // Only pixel size, file name and image are sent. The anchor threshold and
                    // refine range are left at zero and null.
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage);
                    break;

                case "Metrocal":
                    uriBuilder.Path = ApiEnum.Metrocal.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, direction, rotation, featureThresholds, refineRange);
                    break;

                case "GenericDevice":
                    // The generic endpoint suffix is appended directly to the base path. With the
                    // default "" the base endpoint is used unchanged.
                    uriBuilder.Path = ApiEnum.GenericDevice.Endpoint() + genericEndpoint;
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, direction, rotation, featureThresholds, refineRange);
                    break;

                case "GenericDeviceAnchors":
                    uriBuilder.Path = ApiEnum.GenericDeviceAnchors.Endpoint() + genericEndpoint;
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, direction, rotation, featureThresholds, refineRange);
                    break;

                case "aza":
                case "aza-si130":
                case "aza_si120":
                    uriBuilder.Path = ApiEnum.AZA.Endpoint();
                    // All three AZA variants share one endpoint, and the model name in the body
                    // tells them apart.
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, model: model);
                    break;

                case "planar-3DNand-thin-window":
                    uriBuilder.Path = ApiEnum.Planar3DNandThinWindow.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "HalfMoonFingerPose":
                    uriBuilder.Path = ApiEnum.HalfMoonFingerPose.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                // "fiducial-e177" has an endpoint here but is not in ModelsThatHasImage, so its
                // images are not decoded.
                case "fiducial-e177":
                    uriBuilder.Path = ApiEnum.FiducialE177.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage, anchorThreshold, refineRange: refineRange);
                    break;

                case "aal":
                    uriBuilder.Path = ApiEnum.AAL.Endpoint();
                    queryRequest = PrepareJsonToSend(pixelSize, fileName, encodedImage);
                    break;
            }

            // When no case matched, queryRequest stays an empty string and is still posted as JSON
            // content.
            content = new StringContent(queryRequest, Encoding.UTF8, "application/json");

            return uriBuilder.ToString();
        }

        /// <summary>
        /// Endpoint() is an extension method on Enum, and a null enum gives an empty path.
        /// ServerName is parsed as a URI, and a bare host name defaults to the http scheme.
        /// </summary>
        private UriBuilder CreateUriBuilder(Enum apiMethod = null) =>
            new UriBuilder(ServerName) { Port = ServerPortNumber, Path = apiMethod?.Endpoint() ?? string.Empty, };

        private string BuildUriAndContent(Enum apiMethod, out HttpContent content, Training training = null, ProjectDetails projectDetails = null, DeviceConfiguration deviceConfiguration = null)
        {
            // The query string is built from the project and device details no matter which API is
            // used, even for POST requests that also carry a body.
            var uri = CreateUriFromDeviceConfigAndProjectDetails(apiMethod, projectDetails, deviceConfiguration);

            var query = string.Empty;
            if (apiMethod is TrainApiEnum trainApi)
            {
                switch (trainApi)
                {
                    case TrainApiEnum.UploadTrainData:
                        // Every dataset item must have an existing image file, segmentation file
                        // and key-point file with a valid extension. The first one that fails
                        // throws, and the request is never sent.
                        foreach (var item in training.DataSetList)
                        {
                            ValidateImage(item.ImageFileName);
                            // The base64 fields are written onto the caller's items, so the passed
                            // Training object is changed by this call.
                            item.Image = ImageToBase64(new BitmapImage(new Uri(Path.GetFullPath(item.ImageFileName))));

                            ValidateImage(item.SegmentationFileName);
                            item.Segmentation = ImageToBase64(new BitmapImage(new Uri(Path.GetFullPath(item.SegmentationFileName))));

                            ValidateImage(item.KeypointFileName);
                            item.Keypoint = ImageToBase64(new BitmapImage(new Uri(Path.GetFullPath(item.KeypointFileName))));
                        }

                        // This serializes the whole Training object, including the freshly encoded
                        // images, so the body grows with the number and size of items.
                        query = JsonConvert.SerializeObject(training);
                        break;
                    case TrainApiEnum.DeleteData:
                    case TrainApiEnum.DeleteProject:
                    case TrainApiEnum.DeleteModel:
                    case TrainApiEnum.TrainReset:
                        query = JsonConvert.SerializeObject(projectDetails);
                        break;
                    case TrainApiEnum.TrainApply:
                        // This needs a non-null training, or it throws NullReferenceException.
                        // ApplyTrainingAsync always supplies one.
                        query = JsonConvert.SerializeObject(training.DataApplyParams);
                        break;
                    case TrainApiEnum.CreateProject:
                    case TrainApiEnum.TrainDnn:
                    case TrainApiEnum.EvalDnn:
                    case TrainApiEnum.PromoteDnn:
                    case TrainApiEnum.DemoteDnn:
                        query = JsonConvert.SerializeObject(training);
                        break;
                    case TrainApiEnum.DeviceConfiguration:
                        query = JsonConvert.SerializeObject(deviceConfiguration);
                        break;
                }
            }

            // APIs without a case here, including all ApiEnum values, get an empty body.
            content = new StringContent(query, Encoding.UTF8, "application/json");
            return uri;
        }

        private (UriBuilder queryUri, NameValueCollection queryItems) CreateUriBuilderFromDeviceConfiguration(Enum apiMethod, DeviceConfiguration deviceConfiguration)
        {
            var queryUri = CreateUriBuilder(apiMethod);

            var queryItems = HttpUtility.ParseQueryString(string.Empty);
            // An empty or null device name adds no parameter.
            if (!string.IsNullOrEmpty(deviceConfiguration?.DeviceName))
            {
                queryItems.Add("device_name", deviceConfiguration.DeviceName);
            }

            queryUri.Query = queryItems.ToString();

            return (queryUri, queryItems);
        }

        private string CreateUriFromDeviceConfiguration(Enum apiMethod, DeviceConfiguration deviceConfiguration) =>
            CreateUriBuilderFromDeviceConfiguration(apiMethod, deviceConfiguration).queryUri.ToString();

        private string CreateUriFromDeviceConfigAndProjectDetails(Enum apiMethod, ProjectDetails projectDetails, DeviceConfiguration deviceConfig = null)
        {
            var (queryUri, queryItems) = CreateUriBuilderFromDeviceConfiguration(apiMethod, deviceConfig);

            // CreateUriBuilderFromDeviceConfiguration has already added device_name, so a device
            // name shows up twice in the collection. NameValueCollection merges repeated keys into
            // one comma-joined value.
            if (!string.IsNullOrEmpty(deviceConfig?.DeviceName))
            {
                queryItems.Add("device_name", deviceConfig.DeviceName);
            }

            if (!string.IsNullOrEmpty(projectDetails?.ProjectName))
            {
                queryItems.Add("project_name", projectDetails.ProjectName);
            }

            if (!string.IsNullOrEmpty(projectDetails?.ClassName))
            {
                queryItems.Add("class_name", projectDetails.ClassName);
            }

            if (!string.IsNullOrEmpty(projectDetails?.DataName))
            {
                queryItems.Add("data_name", projectDetails.DataName);
            }

            // A size of 0 means "not set" and adds no resize parameter.
            if (projectDetails != null && projectDetails.DesiredSizeX != 0)
            {
                queryItems.Add("resize_x", projectDetails.DesiredSizeX.ToString());
            }

            if (projectDetails != null && projectDetails.DesiredSizeY != 0)
            {
                queryItems.Add("resize_y", projectDetails.DesiredSizeY.ToString());
            }

            queryUri.Query = queryItems.ToString();

            return queryUri.ToString();
        }

        /// <summary>
        /// Null direction and model become empty strings, while a null rotation, feature thresholds
        /// or refine range stay null in the serialized object.
        /// </summary>
        private static string PrepareJsonToSend(float pixelSize, string filename, string base64Image, uint anchorThreshold = 0, string direction = null, float? rotation = null, FeatureThresholds featureThresholds = null, float? refineRange = null, string model = null) => JsonConvert.SerializeObject(
            new Lamella
            {
                FileName = filename,
                PixelSize = pixelSize,
                Image = base64Image,
                AnchorThreshold = anchorThreshold,
                Direction = direction ?? string.Empty,
                Rotation = rotation,
                FeatureThresholds = featureThresholds,
                RefineRange = refineRange,
                ModelName = model ?? string.Empty
            });

        /// <summary>
        /// Validates the image.
        /// </summary>
        /// <param name="imageFilename">The image filename.</param>
        /// <exception cref="FileNotFoundException">
        /// File does not exist; imageName
        /// or
        /// File is not a valid image format; imageName
        /// </exception>
        private void ValidateImage(string imageFilename)
        {
            if (!File.Exists(imageFilename))
            {
                // A missing file throws FileNotFoundException before the extension is checked. A
                // bad extension throws the same exception type with a different message.
                throw new FileNotFoundException("Could not find file: " + imageFilename + ".");
            }

            // A file with no extension yields "", which is not in the list and is rejected.
            var extension = Path.GetExtension(imageFilename);
            if (!_validImageExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase))
            {
                throw new FileNotFoundException("File: " + imageFilename + " is not a valid image format.");
            }
        }

        /// <summary>
        /// Converts the specified image to tiff and returns the result a base64 encoded string.
        /// </summary>
        /// <param name="currentImage">The current image.</param>
        /// <returns>The base64 encoded string</returns>
        private static string ImageToBase64(BitmapSource currentImage)
        {
            var encoder = new TiffBitmapEncoder();

            // Only one frame is encoded, so a multi-page source sends only the frame given here.
            encoder.Frames.Add(BitmapFrame.Create(currentImage));
            using (var ms = new MemoryStream())
            {
                encoder.Save(ms);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Converts Base 64 string to image.
        /// </summary>
        /// <param name="base64String">The base 64 string.</param>
        /// <returns>Image</returns>
        private static Image Base64ToImage(string base64String)
        {
            // Null or empty input gives a null Image, so missing optional images from the server
            // never throw.
            if (string.IsNullOrEmpty(base64String))
            {
                return null;
            }

            // Convert Base64 String to byte[]
            var imageBytes = Convert.FromBase64String(base64String);
            // The stream stays open for the lifetime of the Image, since GDI+ may need the stream
            // for an Image made by FromStream.
            var ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            // Convert byte[] to Image
            return Image.FromStream(ms, true);
        }

        /// <summary>
        /// Check if a model is valid to use
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <returns>True if valid</returns>
        public async Task<bool> IsModelValidForUsage(string modelName)
        {
            // Internal users and machines holding the object-detection license skip the server
            // lookup and accept any model name.
            if (LicenseUtility.IsInternalUser() || IsLicenseAvailableOnMachine(_objectDetectionIdentifier))
            {
                return true;
            }
            var queryUri = CreateUriWithQueryParameters(ApiEnum.AvailableModels);

            var response = await _httpClient.GetAsync(queryUri).ConfigureAwait(false);
            var result = JsonConvert.DeserializeObject<IList<Model>>(
                                        await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().ConfigureAwait(false));

            // A name the server does not list is refused, whatever the license state.
            if(!result.Any(x => x.Name == modelName))
            {
                return false;
            }

            var model = result.First(x => x.Name == modelName);

            if (model.OutputType != null)
            {
                // A model with any output type other than "boxes", or a factory model, is allowed
                // without a license. A null output type falls through to the license check.
                if(!model.OutputType.Equals(_objDetectionOutputType) || model.IsFactoryModel)
                {
                    return true;
                }
            }

            return _licenseChecker.IsLicensed(_objectDetectionIdentifier);
        }

        /// <summary>
        /// Check for licanse and add it to headers
        /// </summary>
        private void CheckLicenseAndAddHeaders()
        {
            // The license argument is sent only when it applies. Internal users get the header
            // even without a local license, and the header value still comes from the checker.
            if (LicenseUtility.IsInternalUser() || (_licenseChecker != null && _licenseChecker.IsLicensed(_objectDetectionIdentifier)))
            {
                _httpClient.DefaultRequestHeaders.Add(_licenseHeaderKey, _licenseChecker.GetEncryptedArgument(_objectDetectionIdentifier));
            }
        }

        /// <summary>
        /// Gets the available models for inference.
        /// </summary>
        /// <returns>List of available models</returns>
        public async Task<List<Model>> GetAvailableModelsForInferenceAsync()
        {
            var uri = CreateUriWithQueryParameters(ApiEnum.AvailableModels);
            var response = await _httpClient.GetAsync(uri).ConfigureAwait(false);
            var result = JsonConvert.DeserializeObject<List<Model>>(
                                await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().ConfigureAwait(false));

            // The internal-user check is read once, before the loop, so every model in the list is
            // judged by the same result.
            var isInternalUser = LicenseUtility.IsInternalUser();

            foreach (var model in result)
            {
                if (isInternalUser)
                {
                    model.IsLicensed = true;
                }
                else
                {
                    // These licensing rules repeat those of IsModelValidForUsage and must be kept
                    // in step with it.
                    if (model.OutputType != null)
                    {
                        if (!model.OutputType.Equals(_objDetectionOutputType) || model.IsFactoryModel)
                        {
                            model.IsLicensed = true;
                            // continue skips the license-checker call below, which otherwise runs
                            // once for each model.
                            continue;
                        }
                    }
                    model.IsLicensed = _licenseChecker.IsLicensed(_objectDetectionIdentifier);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets whether the specified license is available on this machine.
        /// </summary>
        /// <param name="licenseName">Name of the license.</param>
        /// <returns>True if the license is available, else false.</returns>
        public bool IsLicenseAvailableOnMachine(string licenseName)
        {
            if (LicenseUtility.IsInternalUser())
            {
                return true;
            }
            // A null checker counts as unlicensed instead of throwing.
            return _licenseChecker != null && _licenseChecker.IsLicensed(licenseName);
        }


        /// <summary>
        /// Gets the details on whether the object detection is available or not.
        /// </summary>
        /// <returns>True if object detection is available, else false.</returns>
        public bool IsObjectDetectionLicenseAvailableOnMachine()
        {
            if (LicenseUtility.IsInternalUser())
            {
                return true;
            }
            return _licenseChecker != null && _licenseChecker.IsLicensed(_objectDetectionIdentifier);
        }

        /// <summary>
        /// Gets the promoted models for inference.
        /// </summary>
        /// <returns>List of models that are promoted</returns>
        public async Task<List<Model>> GetPromotedModelsForInferenceAsync()
        {
            var uri = CreateUriWithQueryParameters(ApiEnum.AvailableModels);
            var response = await _httpClient.GetAsync(uri).ConfigureAwait(false);
            // The promoted filter runs before licensing, so IsLicensed is set only on models that
            // are returned. A null JSON body throws at Where.
            var result = JsonConvert.DeserializeObject<List<Model>>(
                                await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().ConfigureAwait(false))
                            .Where(x => x.IsPromoted).ToList();
            var isInternalUser = LicenseUtility.IsInternalUser();
            foreach (var model in result)
            {
                if (isInternalUser)
                {
                    model.IsLicensed = true;
                }
                else
                {
                    if (model.OutputType != null)
                    {
                        if (!model.OutputType.Equals(_objDetectionOutputType) || model.IsFactoryModel)
                        {
                            model.IsLicensed = true;
                            continue;
                        }
                    }
                    model.IsLicensed = _licenseChecker.IsLicensed(_objectDetectionIdentifier);
                }
            }
            return result;
        }

    }
}
