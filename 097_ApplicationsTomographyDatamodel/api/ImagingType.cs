// Added: whether a holder calibration was made in imaging or diffraction, written from its callers.
namespace Applications.Tomography.Datamodel
{
    public enum ImagingType
    {
        Imaging,
        Diffraction
    }
}
