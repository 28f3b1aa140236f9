// Added: the STEM acquisition with dynamic focus that the manual STEM interrupt drives, written from it (see TomoAcquireStemImageWithDynamicFocusTask).
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks
{
    public interface IAcquireStemImageWithDynamicFocusTask : Rendario.Applications.Common.Tasks.IAcquireStemImageTask
    {
        bool UseDynamicFocus { get; set; }
        Acquisition DynamicFocusAcquisition { get; set; }
        Optics DynamicFocusOptics { get; set; }
        double DynamicFocusFactor { get; set; }
    }
}
