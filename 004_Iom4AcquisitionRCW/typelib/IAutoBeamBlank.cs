// Stands in for IAutoBeamBlank of the Iom4AcquisitionRCW type library, which no part holds: declaration only, written from its callers in the parts.

namespace Iom4AcquisitionRCW
{
    public interface IAutoBeamBlank
    {
        int Mode { get; }

        int DefaultMode { get; }

        bool get_SupportsMode(int mode);

        object SetMode(int mode);
    }
}
