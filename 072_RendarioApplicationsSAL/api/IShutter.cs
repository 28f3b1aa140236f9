// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by Shutter, ShutterControlOffline.</summary>
    public interface IShutter
    {
        bool IsAvailable { get; }
    }
}
