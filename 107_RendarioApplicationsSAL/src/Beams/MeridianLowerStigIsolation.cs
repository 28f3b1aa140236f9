/*
 * Boolean control item for lower stigmator isolation; it passes the session and object name to the
 * base and adds no behaviour of its own.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;

namespace Rendario.Applications.SAL.Beams
{
    public class MeridianLowerStigIsolation : ObjectModelControlItemBoolean, IMeridianLowerStigIsolation
    {
        #region class functions

        public MeridianLowerStigIsolation(
            ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        #endregion
    }
}
