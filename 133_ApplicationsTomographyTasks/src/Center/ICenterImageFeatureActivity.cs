/*
 * Activity contract for centering an image feature, configured with an optional centering method
 * and an acquisition preset.
 */
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.BusinessLogic;

namespace Applications.Tomography.Tasks.Center
{
    public interface ICenterImageFeatureActivity : ITask
    {
        CenteringMethod? CenteringMethod { get; set; }
        CommonPresetEnum AcquisitionPreset { get; set; }
    }
}
