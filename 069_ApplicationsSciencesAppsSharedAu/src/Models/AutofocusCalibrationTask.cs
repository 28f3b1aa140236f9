/*
 * Plugs an autofocus calibration into the shared triple-image auto-function task, with microscope
 * and image-filter settings as its two settings types, and adds no behaviour of its own.
 */
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions;
using Applications.SciencesAppsShared.Calibrations.BusinessLogic.Calibrations;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models
{
	/// <summary>
	/// All work is inherited, and the generic arguments tie the base to AutofocusCalibration as the
	/// auto-function and to the settings types that the two configuration services must supply.
	/// </summary>
	public class AutofocusCalibrationTask :
		AutoFunctionTripleImageTaskBase<AutofocusCalibration, MicroscopeSettings, ImageFiltersSettings>
	{
		#region Constructors

		/// <summary>
		/// Passes each dependency to the base constructor unchanged and in the same order, since
		/// nothing here stores or checks them.
		/// </summary>
		public AutofocusCalibrationTask(AutofocusCalibration autoFunction,
		                                IModuleConfigurationService<MicroscopeSettings> microscopeSettingsService,
		                                IModuleConfigurationService<ImageFiltersSettings> imageFiltersSettingsService,
		                                IAutoFunctionTaskController autoFunctionTaskController,
		                                [NotNull] IImageDataModelFactory imageDataModelFactory,
		                                [NotNull] ICrossCorrelationHelper crossCorrelationHelper,
		                                [NotNull] IAutoFunctionsHelper autoFunctionsHelper
		) :
			base(autoFunction,
			     microscopeSettingsService,
			     imageFiltersSettingsService,
			     autoFunctionTaskController,
			     imageDataModelFactory,
			     crossCorrelationHelper,
			     autoFunctionsHelper
			)
		{
		}

		#endregion
	}
}
