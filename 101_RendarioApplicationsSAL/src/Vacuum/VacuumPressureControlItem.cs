/*
 * Binds a float control item typed as Pressure to the given name. It implements no interface of
 * its own, so callers use it through its base type.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;


namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Vacuum pressure control item.
    /// </summary>
    internal class VacuumPressureControlItem : ObjectModelControlItemFloat<Pressure>
    {
        public VacuumPressureControlItem(SessionInformation sessionInfo, string objectName) 
            : base(sessionInfo, objectName)
        {
        }
    }
}
