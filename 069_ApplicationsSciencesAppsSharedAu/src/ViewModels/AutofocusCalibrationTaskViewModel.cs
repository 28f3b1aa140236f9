/*
 * Provides the view model for an autofocus calibration task by specialising the generic
 * calibration-task base class to AutofocusCalibrationTask, without adding any members of its own.
 */
using System.Threading;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Interfaces;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.ViewModels
{
    /// <summary>
    /// The only member here is the constructor, so all behaviour comes from
    /// AutoFunctionCalibrationTaskViewModelBase; changing how this task behaves means editing the
    /// base or adding overrides here.
    /// </summary>
    public class AutofocusCalibrationTaskViewModel : AutoFunctionCalibrationTaskViewModelBase<AutofocusCalibrationTask>
    {
        /// <summary>
        /// Passes every dependency to the base constructor unchanged and in the same order, with no
        /// checks of its own, so handling of null arguments is left entirely to the base.
        /// </summary>
        public AutofocusCalibrationTaskViewModel(SynchronizationContext synchronizationContext
                                               , AutofocusCalibrationTask autoFunctionTask
                                               , IInstrumentLockService lockService
                                               , IImageExporter imageExporter
                                               , IPrivilegesHelper privilegesHelper
                                               , IPresetSelectionViewModel presetSelectionViewModel
                                               , IAutoFunctionDefaultPresetService autoFunctionDefaultPresetService
                                               , IProcessHelper processHelper)
            : base(synchronizationContext
                 , autoFunctionTask
                 , lockService
                 , imageExporter
                 , privilegesHelper
                 , presetSelectionViewModel
                 , autoFunctionDefaultPresetService
                 , processHelper)
        {
        }
    }
}
