// Added: how a feature was centred, which the centring activities store with the image; no built file names a value.
namespace Applications.Tomography.Tasks.Data
{
    public enum CenteringMethod
    {
        Manual,
        Automatic
    }
}
