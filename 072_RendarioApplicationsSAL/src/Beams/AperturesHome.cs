/*
 * A boolean object-model control that reports whether the apertures are homed and starts homing by
 * setting its target to true.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class AperturesHome : ObjectModelControlItemBoolean
    {
        internal AperturesHome(ISessionInformation sessionInfo, string aperturesHomeObjectName) : base(sessionInfo, aperturesHomeObjectName)
        {
        }

        internal bool AreAperturesHomed()
        {
            return ActualValue;
        }

        internal void HomeApertures()
        {
            TargetValue = true;
            // A fixed pause after the homing request, before the caller goes on to write the
            // aperture index.
            Sleeping.Sleep(1000);
        }
    }
}
