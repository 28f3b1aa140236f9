// Stands in for ILoadLock of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface ILoadLock
    {
        int State { get; }

        Action Load { get; }

        Action Unload { get; }

        ILoadLockRecovery Recovery { get; }
    }
}
