using xTInstrument;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// SAL class encapsulating XTCore LoadlockCompartment
    /// </summary>
    internal class LoadLockCompartement : VacuumCompartment, ILoadLockCompartement
    {
        /// <summary>
        /// exterior access
        /// </summary>
        private readonly IExteriorAccess exteriorAccess;
        /// <summary>
        /// interior access
        /// </summary>
        private readonly IInteriorAccess interiorAccess;
        /// <summary>
        /// lid lift energize
        /// </summary>
        private readonly ILidLiftEnergize lidLiftEnergize;
        /// <summary>
        /// lid lift release
        /// </summary>
        private readonly ILidLiftRelease lidLiftRelease;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadLockCompartement"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="objectName">Name of the object.</param>
        public LoadLockCompartement(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The door is the exterior access and the chamber-loadlock valve is the interior
            // access; swapping the concrete types would bind each interface to the other valve's
            // actions.
            exteriorAccess = SalLogger.Create<LoadlockDoor, IExteriorAccess>(
                sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "ExteriorAccess");
            // Each access is a VacuumCompartmentAccess, so it in turn creates its own Close, Open,
            // LockOpened and UnLockOpened children beneath this path.
            interiorAccess = SalLogger.Create<ChamberLoadlockValve, IInteriorAccess>(
                sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "InteriorAccess");
            // Energize and release are separate action objects bound to their own child names;
            // this class does no sequencing between them, so any required order of the two lid
            // lift steps rests with the caller.
            lidLiftEnergize = SalLogger.Create<LidLiftEnergize, ILidLiftEnergize>(
                sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "LidLiftEnergize");
            // All four children are created unconditionally and stored in readonly fields, so the
            // getters never return null but may expose objects whose object model node does not
            // exist.
            lidLiftRelease = SalLogger.Create<LidLiftRelease, ILidLiftRelease>(
                sessionInfo, objectName + Infrastructure.Constants.ObjectDelimiter + "LidLiftRelease");
        }

        /// <summary>
        /// Gets the exterior access.
        /// </summary>
        /// <value>The exterior access.</value>
        public IExteriorAccess ExteriorAccess
        {
            get { return exteriorAccess; }
        }

        /// <summary>
        /// Gets the interior access.
        /// </summary>
        /// <value>The interior access.</value>
        public IInteriorAccess InteriorAccess
        {
            get { return interiorAccess; }
        }

        /// <summary>
        /// Gets the lid lift energize.
        /// </summary>
        /// <value>The lid lift energize.</value>
        public ILidLiftEnergize LidLiftEnergize
        {
            get { return lidLiftEnergize; }
        }

        /// <summary>
        /// Gets the lid lift release.
        /// </summary>
        /// <value>The lid lift release.</value>
        public ILidLiftRelease LidLiftRelease
        {
            get { return lidLiftRelease; }
        }
    }
}
