/*
 * Represents a plasma cleaner that reports itself unavailable and offers a failure event. It holds
 * the chamber vacuum state object that Chamber hands it after construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using AppSal = Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Vacuum
{
    public class PlasmaCleaner : IPlasmaCleaner
    {
        #region Private Fields

        private OMObjectChamberVacuumState vacuumStateObjectModelObject;

        #endregion
        #region Internal Properties

        /// <summary>
        /// The setter is write-only and internal, so only code in this assembly, such as Chamber,
        /// can supply the state object.
        /// </summary>
        internal OMObjectChamberVacuumState VacuumStateObjectModelObject
        {
            set
            {
                vacuumStateObjectModelObject = value;
            }
        }

        #endregion

        #region Public Constructors
        /// <summary>
        /// Constructs an instance of the PlasmaCleaner object.
        /// </summary>
        /// <param name="configuration">The SAL configuration for the PlasmaCleaner object.</param>
        /// <param name="sessionInfo">The SessionInformation object for the PlasmaCleaner object.</param>
        public PlasmaCleaner(SALConfiguration configuration, SessionInformation sessionInfo)
        {
        }
        #endregion

        #region Event Signalers

        /// <summary>
        /// The null check avoids a NullReferenceException when nobody has subscribed. The sender is
        /// this instance and the arguments are empty.
        /// </summary>
        private void OnPlasmaCleaningFailed()
        {
            if (PlasmaCleaningFailed != null)
            {
                PlasmaCleaningFailed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IPlasmaCleaner Members
        public event EventHandler PlasmaCleaningFailed;
        #endregion
        #region IIsAvailable Members

        /// <summary>
        /// Returns false regardless of the vacuum state held.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
