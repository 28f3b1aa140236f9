// Declaration of IAcquisitionSettings of the ExternalControlLib type library, which no part holds:
// the common base of the camera, EELS and STEM settings, whose own declarations carry their members.
using System.Runtime.InteropServices;

namespace ExternalControlLib
{
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAcquisitionSettings
    {
    }
}
