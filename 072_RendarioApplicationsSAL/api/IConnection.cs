// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by the microscope implementation (MicroscopeImplBase): its configuration and the lock of its session.</summary>
    public interface IConnection
    {
        bool IsLocked { get; }

        ISALConfiguration GetConfiguration();

        void LockSession();

        void UnlockSession();
    }
}
