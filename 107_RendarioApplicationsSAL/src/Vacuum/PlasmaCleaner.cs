/*
 * PlasmaCleaner implements IPlasmaCleaner with no behaviour: its constructor ignores both
 * arguments, Pump does nothing whatever mode or time it gets, and IsAvailable is always false.
 * Handlers can subscribe to PlasmaCleaningFailed, which only the private OnPlasmaCleaningFailed
 * can raise.
 */
using System;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Applications.SAL.Infrastructure;
using System.Timers;
using Rendario.Applications.SAL.Vacuum;
namespace Rendario.Applications.SAL.Vacuum
{
    public class PlasmaCleaner : IPlasmaCleaner
    {
        public PlasmaCleaner(SALConfiguration configuration, SessionInformation sessionInfo)
        {
        }

        #region IPlasmaCleaner Members
        public event EventHandler PlasmaCleaningFailed;

        public void Pump(PlasmaCleaningMode mode, int? cleaningTime)
        {
        }

        private void OnPlasmaCleaningFailed()
        {
            if (PlasmaCleaningFailed != null)
            {
                // The event is raised with a null sender, so handlers cannot learn which cleaner
                // failed from that argument.
                PlasmaCleaningFailed(null, EventArgs.Empty);
            }
        }

        #endregion

        #region ICommon Members

        public bool IsAvailable
        {
            // Always false, so callers checking availability will not try to use Pump.
            get { return false; }
        }

        #endregion
    }
}
