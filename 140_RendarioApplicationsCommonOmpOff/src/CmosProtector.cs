/*
 * Simulated CMOS protector whose GetState reports CmosConnected on every call, regardless of
 * anything else in the simulation.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class CmosProtector : OmpBaseOffline, ICmosProtector
    {
        #region ICmosProtector

        #region public methods

        public CmosProtectorState GetState()
        {
            return CmosProtectorState.CmosConnected;
        }

        #endregion

        #endregion
    }
}
