// Added: the exposure area of a batch position, as the activities read it: the defocus of its exposures, in μm.
namespace Applications.Tomography.Datamodel.AcquisitionParameters
{
    public class ExposureArea
    {
        public double Defocus { get; set; }
    }
}
