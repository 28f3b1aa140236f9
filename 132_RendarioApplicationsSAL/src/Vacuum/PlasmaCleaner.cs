/*
 * Implements IPlasmaCleaner with a failure event, a write-only property that stores a chamber
 * vacuum state object, a Pump operation and an availability flag that reports false.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    public class PlasmaCleaner : IPlasmaCleaner
    {
        #region Constructor
        public PlasmaCleaner(SALConfiguration configuration, SessionInformation sessionInfo)
        {
        }
        #endregion

        #region Events

        public event EventHandler PlasmaCleaningFailed;

        private void OnPlasmaCleaningFailed()
        {
            // The event fires only when at least one handler is attached, and EventArgs.Empty is
            // the payload.
            if (PlasmaCleaningFailed != null)
                PlasmaCleaningFailed(this, EventArgs.Empty);
        }

        #endregion

        #region Member Functions
        internal OMObjectChamberVacuumState VacuumStateObjectModelObject
        {
            set { vacuumStateObjectModelObject = value; }
        }
        #endregion

        #region Member Functions (IPlasmaCleaner, Methods)
        public void Pump(PlasmaCleaningMode mode, int? cleaningTime)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Member Functions (IPlasmaCleaner, Properties)
        public bool IsAvailable
        {
            get { return false; }
        }
        #endregion

        private OMObjectChamberVacuumState vacuumStateObjectModelObject;
    }
}
