/*
 * Entry point of the vacuum function group; it creates the service view, chamber and pressure
 * objects at construction, and Initialize discovers which vacuum compartments the instrument has.
 * Compartments are kept in one ordered list, and a parent's sub-compartments are only probed and
 * added when the parent itself is available. The same list backs both the read-only Compartments
 * view and GetCompartment<T>, so its fill order decides which compartment a type query returns.
 */
using System.Collections.Generic;
using System.ServiceModel;
using xTInstrument;
using Rendario.Applications.SAL.Infrastructure;
using System.Collections;
using Rendario.Applications.SAL.Vacuum.ServiceView;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Vacuum Function Group
    /// </summary>
    public class VacuumFunctionGroup : FunctionGroup, IVacuum, IVacuumCompartments
    {
        private IChamber chamber;
        private IVacuumPressure pressure;
        /// <summary>
        /// Fill order is ion column, its source and bottom, electron column, its source and middle,
        /// loadlock, then chamber; unavailable compartments are left out.
        /// </summary>
        private readonly List<IVacuumCompartment> compartments = new List<IVacuumCompartment>();

        private readonly IServiceView serviceView;

        /// <summary>
        /// Initializes a new instance of <see cref="VacuumFunctionGroup"/> class.
        /// </summary>
        public VacuumFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Created before chamber and pressure; its whole scheme is read inside Model's
            // constructor.
            serviceView = SalLogger.Create<Model, IServiceView>(this.SessionInfo, Constants.ObjectModelPrefix + "Vacuum.ServiceView");
            InitializeVacuumFunctionGroup(configuration, sessionInfo);
        }

        /// <summary>
        /// Handles initialization of the VacuumControl object.
        /// </summary>
        public void InitializeVacuumFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // Public and callable again; each call replaces chamber and pressure with newly
            // created objects.
            chamber = SalLogger.Create<Chamber, IChamber>(configuration, sessionInfo);
            pressure = SalLogger.Create<VacuumPressures, IVacuumPressure>(configuration, sessionInfo);
        }

        protected override void Initialize()
        {
            IIonColumnCompartement ionColumnCompartement = SalLogger.Create<IonColumnVacuumCompartment, IIonColumnCompartement>(
                this.SessionInfo, Constants.ObjectModelPrefix + "Vacuum.Compartments.IonColumn");
            // Source and Bottom are only probed when the ion column exists; otherwise none of the
            // three is listed.
            if (ionColumnCompartement.IsAvailable)
            {
                this.compartments.Add(ionColumnCompartement);
                if (ionColumnCompartement.Source.IsAvailable)
                {
                    this.compartments.Add(ionColumnCompartement.Source);
                }
                if (ionColumnCompartement.Bottom.IsAvailable)
                {
                    this.compartments.Add(ionColumnCompartement.Bottom);
                }
            }

            IElectronColumnCompartement electronColumnCompartement = SalLogger.Create<ElectronColumnVacuumCompartment, IElectronColumnCompartement>(
                this.SessionInfo, Constants.ObjectModelPrefix + "Vacuum.Compartments.ElectronColumn");
            if (electronColumnCompartement.IsAvailable)
            {
                // The same rule as for the ion column: Source and Middle are listed only under an
                // available electron column.
                this.compartments.Add(electronColumnCompartement);
                if (electronColumnCompartement.Source.IsAvailable)
                {
                    this.compartments.Add(electronColumnCompartement.Source);
                }
                if (electronColumnCompartement.Middle.IsAvailable)
                {
                    this.compartments.Add(electronColumnCompartement.Middle);
                }
            }

            ILoadLockCompartement loadlock = SalLogger.Create<LoadLockCompartement, ILoadLockCompartement>(
                this.SessionInfo, Constants.ObjectModelPrefix + "Vacuum.Compartments.Loadlock");
            if (loadlock.IsAvailable)
            {
                this.compartments.Add(loadlock);
            }

            IChamberCompartment chamberCompartment = SalLogger.Create<ChamberCompartment, IChamberCompartment>(
                this.SessionInfo, Constants.ObjectModelPrefix + "Vacuum.Compartments.Chamber");
            if (chamberCompartment.IsAvailable)
            {
                this.compartments.Add(chamberCompartment);
            }
        }

        /// <summary>
        /// Gets the interface to the Vacuum Chamber
        /// </summary>
        public IChamber Chamber
        {
            get
            {
                if (chamber == null)
                {
                    // Throws instead of returning null, so a caller gets either a chamber or a
                    // SALVacuumException.
                    throw new SALVacuumException("Chamber is not available");
                }
                return chamber;
            }
        }

        public IVacuumPressure VacuumPressure
        {
            get
            {
                if (pressure == null)
                {
                    throw new SALVacuumException("Vacuum Pressure is not available");
                }
                return pressure;
            }
        }
        /// <summary>
        /// Gets the interface for properties and actions related to vacuum compartments.
        /// </summary>
        /// <returns>An object that implements the <see cref="IVacuumCompartments"/> interface.</returns>
        public IVacuumCompartments Compartments
        {
            // Returns the group itself; the list and the lookup are reached through the explicit
            // interface members below.
            get { return this; }
        }

        IList<IVacuumCompartment> IVacuumCompartments.Compartments
        {
            // A read-only wrapper over the live list: callers cannot add or remove entries, but
            // they see the list as it is filled.
            get { return this.compartments.AsReadOnly(); }
        }

        T IVacuumCompartments.GetCompartment<T>()
        {
            T queryResult = default(T);

            // Scans in fill order, and the first compartment assignable to T wins. For example,
            // asking for IVacuumCompartment returns the ion column when it is available, since it
            // is added first. With no match the result is default(T), which is null for reference
            // types.
            foreach (IVacuumCompartment c in this.compartments)
            {
                if (c is T)
                {
                    queryResult = (T)c;
                    break;
                }
            }

            return queryResult;
        }

        public IServiceView ServiceView
        {
            get
            {
                return this.serviceView;
            }
        }
    }
}
