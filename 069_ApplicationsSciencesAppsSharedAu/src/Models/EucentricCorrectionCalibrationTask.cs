using Applications.SciencesAppsShared.Calibrations.BusinessLogic.Calibrations;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
    using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
    using Applications.SciencesAppsShared.InfrastructureWpf.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
    using Applications.SciencesAppsShared.UserInterfaceWpf.Common.Models;

    /// <summary>
    /// Class that represents the eucentric correction calibration task model.
    /// </summary>
    public class EucentricCorrectionCalibrationTask : AutoFunctionTripleImageTaskBase<EucentricCorrectionCalibration, MicroscopeSettings, ImageFiltersSettings>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EucentricCorrectionCalibrationTask"/> class.
        /// </summary>
        /// <param name="autoFunction">
        /// Eucentric Correction Calibration Instance
        /// </param>
        /// <param name="microscopeSettingsService">
        /// The Microscope Settings injector.
        /// </param>
        /// <param name="imageFiltersSettingsService">
        /// The Image Filter Settings injector.
        /// </param>
        /// <param name="autoFunctionTaskController">
        /// The auto function task controller.
        /// </param>
        /// <param name="imageDataModelFactory">
        /// The image data model factory.
        /// </param>
        /// <param name="crossCorrelationHelper">
        /// The cross correlation helper.
        /// </param>
        /// <param name="autoFunctionsHelper">
        /// The auto functions helper.
        /// </param>
        public EucentricCorrectionCalibrationTask(EucentricCorrectionCalibration autoFunction, IModuleConfigurationService<MicroscopeSettings> microscopeSettingsService, IModuleConfigurationService<ImageFiltersSettings> imageFiltersSettingsService, IAutoFunctionTaskController autoFunctionTaskController , [NotNull] IImageDataModelFactory imageDataModelFactory, [NotNull] ICrossCorrelationHelper crossCorrelationHelper, [NotNull] IAutoFunctionsHelper autoFunctionsHelper) : base(autoFunction, microscopeSettingsService, imageFiltersSettingsService, autoFunctionTaskController, imageDataModelFactory, crossCorrelationHelper, autoFunctionsHelper)
        {
        }
        #endregion

    }
}
