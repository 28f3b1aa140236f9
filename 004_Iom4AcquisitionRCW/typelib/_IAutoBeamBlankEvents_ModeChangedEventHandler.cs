// Stands in for the ModeChanged event delegate of the Iom4AcquisitionRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace Iom4AcquisitionRCW
{
    public delegate void _IAutoBeamBlankEvents_ModeChangedEventHandler(int mode);
}
