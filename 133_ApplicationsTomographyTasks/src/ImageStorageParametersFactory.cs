/*
 * Builds the parameter object that tells image storage how to name, format and, when possible,
 * register each acquired image. Create converts the camera's dose-fraction format, decides whether
 * dark and gain references are wanted, builds a time-stamped prefix through GetFileNamePrefix and
 * passes everything to CreateParameters. CreateParameters starts a DMP tomograph activity when
 * registration applies, picks the DMP parameter type on success and the plain type otherwise. The
 * static DateTimeNowOverride and ActivityTimeout are shared by every instance.
 */
namespace Applications.Tomography.Tasks
{
    using System;
    using Applications.SciencesAppsShared.DMP.BusinessLogic;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
    using Applications.SciencesAppsShared.DMP.BusinessLogic.Models.Activities;
    using Applications.SciencesAppsShared.Types.Helpers;
    using Applications.Tomography.BusinessLogic;
    using Applications.Tomography.BusinessLogic.DMP;
    using Applications.Tomography.Datamodel;
    using Applications.Tomography.Tasks.Data;
    using Applications.Tomography.Utilities;
    using Rendario.Applications.Common.Omp.Interface;
    using Rendario.Applications.Common.Types;
    using Rendario.SharedObjects;
    using System.Text;
    using Applications.SciencesAppsShared.Types.MicroscopeConfig;

    /// <summary>
    ///     Factory for creation of instances of objects that contain parameters used in image storing.
    ///     Instances are created with configured parameters.
    /// </summary>
    public class ImageStorageParametersFactory : IImageStorageParametersFactory
    {
        /// <summary>
        /// Read once from configuration in the constructor, so later configuration changes do not
        /// reach an existing factory.
        /// </summary>
        private readonly bool _enabledDarkImageAcquisitionBeforeTiltSeries;

        /// <summary>
        ///     The DMP tomograph activity service.
        /// </summary>
        private readonly IDMPService _dmpService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ImageStorageParametersFactory"/> class.
        /// </summary>
        /// <param name="dmpService">The dmp service.</param>
        /// <param name="configHelper">The config helper.</param>
        public ImageStorageParametersFactory(IDMPService dmpService, IConfigHelper configHelper)
        {
            _dmpService = dmpService;
            _enabledDarkImageAcquisitionBeforeTiltSeries = configHelper.GetEnabledDarkImageAcquisitionBeforeTiltSeries();
        }

        /// <summary>
        /// When set, it replaces DateTime.Now in GetFileNamePrefix so file names become repeatable;
        /// being static, it affects every instance.
        /// </summary>
        internal static DateTime? DateTimeNowOverride { get; set; }

        /// <summary>
        /// Passed to every DMP tomograph activity this factory starts; being static, a change
        /// applies to all instances from then on.
        /// </summary>
        static internal TimeSpan ActivityTimeout { get; set; } = DMPGeneralSettings.ActivityTimeout;

        /// <summary>
        ///     Creates instance based on tomo activity data and acquire step index.
        /// </summary>
        /// <returns>
        ///     The image storage parameters.
        /// </returns>
        public IImageStorageParameters Create(string sessionNameForOffload, string outputFileName, int currentImageId, double currentTiltAngleInDegrees, DoseFractionsFormat doseFractionsFormat, bool isFirstStepOfTheSeries, string appendToFileName, int areaIndex, IOffloadingData offloadingData, Camera camera)
        {
            var format = DoseFractionFormatConverter.DoseFractionsFormatToDoseFractionationOutputFormat(camera, doseFractionsFormat);
            var image = DoseFractionFormatConverter.DoseFractionsFormatToImageFileFormat(camera, doseFractionsFormat);
            var fractionEnabled = AreFractionsEnabledOnCamera(camera);

            var acquireDarkReferenceImage = false;
            var storeGainReferenceImageAsMdoc = false;
            // Only the first area (index 0) can request dark or gain references; every other area
            // keeps both false.
            if (areaIndex == 0)
            {
                acquireDarkReferenceImage = isFirstStepOfTheSeries && _enabledDarkImageAcquisitionBeforeTiltSeries;
                // The gain reference needs the first step, fractions enabled on the camera and the
                // Fractions output format together; a first step with fractions enabled but
                // another format stores none.
                storeGainReferenceImageAsMdoc = isFirstStepOfTheSeries & fractionEnabled && format == DoseFractionationOutputFormat.Fractions;
            }

            var parameters = CreateParameters(sessionNameForOffload, GetFileNamePrefix(outputFileName, currentImageId, currentTiltAngleInDegrees, appendToFileName),
                image,
                format,
                offloadingData,
                areaIndex,
                fractionEnabled,
                acquireDarkReferenceImage,
                storeGainReferenceImageAsMdoc);

            // Compression is only ever switched on here, never off, so the created parameters keep
            // their default when the camera has it disabled.
            if (camera.CameraSpecificInput.IsCompressionEnabled())
            {
                parameters.EnableCompression = true;
            }

            return parameters;
        }

        private IImageStorageParameters CreateParameters(string sessionNameForOffload, string fileNamePrefix, ImageFileFormat fileFormat, 
            DoseFractionationOutputFormat doseFractionationOutputFormat, IOffloadingData offloadingData, int areaIndex, 
            bool fractionsEnabled, bool acquireDarkReference, bool storeGainReference)
        {
            // Registration needs both the acquisition run's RegisterAtDMP flag and fractions on
            // the camera; because the later && short-circuits, no DMP activity is started when
            // either is false.
            var registerOnDMP = _dmpService.AcquisitionRun.RegisterAtDMP && fractionsEnabled;
            var context = offloadingData.DMPSession;
            // Null when the offloading data holds no tomograph activity for this area; the null is
            // passed on as the parent id.
            var parentActivityId = offloadingData.GetTomographsActivity(areaIndex)?.DMPActivityId;
            registerOnDMP = registerOnDMP && CreateDMPTomographActivity(fileNamePrefix, parentActivityId, context, fractionsEnabled, offloadingData.AddActivityException);
            // The DMP type is chosen only after a successful start, so its register flag is always
            // true here; a failed start falls back to the plain type.
            var parameters = registerOnDMP ? new DMPImageStorageParameters(sessionNameForOffload, fileNamePrefix, fileFormat, doseFractionationOutputFormat, registerOnDMP, context.AcquisitionRunId) :
                new ImageStorageParameters(sessionNameForOffload, fileNamePrefix, fileFormat, doseFractionationOutputFormat);

            parameters.AcquireDarkReferenceImage = acquireDarkReference;
            parameters.StoreGainReferenceImage = storeGainReference;

            return parameters;
        }

        /// <summary>
        /// A DMPAcquisitionRunException is handed to the offloading data's callback and reported as
        /// false; any other exception propagates to the caller of Create.
        /// </summary>
        private bool CreateDMPTomographActivity(string fileNamePrefix, string parentActivityId, IDMPSession dmpSession, bool fractionsEnabled, Action<DMPAcquisitionRunException> onException)
        {
            try
            {
                var model = new DMPActivityContextData
                {
                    AcquisitionRunId = dmpSession.AcquisitionRunId, DMPDataset = _dmpService.AcquisitionRun.DMPDataset, DMPWorkflow = _dmpService.AcquisitionRun.DMPWorkflow, DMPServiceAcquisitionRun = _dmpService.AcquisitionRun, DMPServiceActivity = _dmpService.Activity
                };

                var tomographActivity = new DMPTomographActivity(fileNamePrefix, model, parentActivityId, _dmpService.AcquisitionRun.RegisterAtDMP, ActivityTimeout, fractionsEnabled);
                tomographActivity.Start();
                return true;
            }
            catch (DMPAcquisitionRunException e)
            {
                onException(e);

                return false;
            }
        }

        /// <summary>
        /// Joins name, id padded to three digits, angle and a yyyyMMdd_HHmmss stamp with
        /// underscores, then the optional suffix: "Tomo", id 7, angle -12.5 and suffix "_x" give
        /// "Tomo_007_-12.50_" plus the stamp plus "_x". Ids above 999 keep all digits, a null
        /// suffix adds nothing, and the decimal separator follows the current culture.
        /// </summary>
        public static string GetFileNamePrefix(string outputFileName, int currentImageId, double currentTiltAngleInDegrees, string appendToFileName)
        {
            var fileName = new StringBuilder();

            var now = DateTimeNowOverride ?? DateTime.Now;

            fileName.Append(outputFileName);
            fileName.Append("_");
            fileName.Append(currentImageId.ToString("000"));
            fileName.Append("_");
            fileName.Append(currentTiltAngleInDegrees.ToString("###0.00"));
            fileName.Append("_");
            fileName.Append(now.ToString("yyyyMMdd_HHmmss"));
            fileName.Append(appendToFileName ?? string.Empty);

            return fileName.ToString();
        }

        /// <summary>
        /// Looks only at the camera of the alignment preset.
        /// </summary>
        public static bool AreFractionsEnabled(IPresetModeManager presetManager, IMicroscopeConfigRepository microscopeSettingsService)
        {
            var presetName = presetManager.GetPresetName(CommonPresetEnum.AlignmentPresetName);
            var cameraSettings = microscopeSettingsService.GetSettingsForPreset(presetName);
            var camera = cameraSettings.Acquisition.Camera;
            return AreFractionsEnabledOnCamera(camera);
        }

        private static bool AreFractionsEnabledOnCamera(Camera camera)
        {
            // Missing settings mean no fractions; otherwise they must be enabled and either EER or
            // more than one fraction, so an enabled non-EER setting with one fraction counts as
            // disabled.
            var fractionSettings = camera.CameraSpecificInput.GetFractionationSettings<IFractionationType>();
            var fractionEnabled = fractionSettings != null && fractionSettings.Enabled && (fractionSettings is EerFractionation || fractionSettings.NumberOfFractions > 1);
            return fractionEnabled;
        }
    }
}
