// Added: what the drift stabilisation activity reads from the sequencer settings and writes to the activity data, written
// from its callers: the current auto-function parameters, the measure shift settings of a preset, and the images of the
// stabilisation that the screen shows.
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.Tomography.BusinessLogic;
using Rendario.Applications.AutoFunctions.BusinessLogic;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Data
{
    public interface IAutoFunctionParametersSetting
    {
        AutoFunctionParameters CurrentValue { get; }
    }

    public interface IMeasureShiftSettingsCalculator
    {
        MeasureShiftSettings GetMeasureShiftSettings(CommonPresetEnum preset, string settingsGroupPath);
    }

    public interface IDriftStabilizationIntermediateImage : IPrepareNotify, IFinalizedNotify
    {
        IImageData ImageData { get; }
    }
}
