// Stands in for IAutoBeamBlankModeSetting of the Iom4AcquisitionRCW type library, which no part holds: declaration only, written from its callers in the parts.

namespace Iom4AcquisitionRCW
{
    public interface IAutoBeamBlankModeSetting
    {
        void Dispose();
    }
}
