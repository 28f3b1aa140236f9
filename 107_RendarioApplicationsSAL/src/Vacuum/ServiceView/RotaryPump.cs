/*
 * Rotary pump service view element with no state beyond PumpDefault's on/off value.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum.ServiceView
{
    internal class RotaryPump : PumpDefault, IVacuumRotaryPump
    {
        public RotaryPump(string name)
            : base(name) { }
    }
}
