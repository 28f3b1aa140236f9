// Stands in for ILoadLockRecovery of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    public interface ILoadLockRecovery
    {
        Action Determine { get; }
    }
}
