// Stands in for AutoBeamBlankMode of the Iom4AcquisitionRCW type library, which no part holds: declaration only; its callers name no member and pass it on as an int.
namespace Iom4AcquisitionRCW
{
    public enum AutoBeamBlankMode
    {
    }
}
