/*
 * Binds the C1 and C2 lens voltages as Voltage-typed control items, with each constructor only
 * forwarding the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Nothing is overridden, so all reading and writing comes from the generic control-item base.
    /// </summary>
    internal class LensC2Voltage : ObjectModelControlItemFloat<Rendario.Common.Quantities.Voltage>, ILensC2Voltage
    {
        public LensC2Voltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class LensC1Voltage : ObjectModelControlItemFloat<Rendario.Common.Quantities.Voltage>, ILensC1Voltage
    {
        public LensC1Voltage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
