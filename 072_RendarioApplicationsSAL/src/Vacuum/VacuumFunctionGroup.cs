/*
 * Serves as the vacuum function group: the entry point to the chamber, the vacuum pressures, the
 * service view and the list of available vacuum compartments. The constructor creates the service
 * view, the chamber and the pressures. Initialize fills the compartment list, keeping only objects
 * whose IIsAvailable reports true. The list is exposed read-only, and GetCompartment searches it
 * by type.
 */
namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.Vacuum.ServiceView;
    using System.Collections.Generic;

    public class VacuumFunctionGroup : FunctionGroup, IVacuum, IVacuumCompartments
    {
        /// <summary>
        /// Holds the compartments in insertion order: ion column, its Source, its Bottom, then the
        /// electron column, its Source, its Middle, then the load lock and finally the chamber.
        /// This order decides which item GetCompartment returns.
        /// </summary>
        private readonly List<IVacuumCompartment> compartments = new List<IVacuumCompartment>();
        private IChamber chamber;
        private IVacuumPressure pressure;
        private readonly IServiceView serviceView;

        public VacuumFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
        {
            serviceView = SalLogger.Create<Model, IServiceView>(SessionInfo, "Instrument.Vacuum.ServiceView");
            InitializeVacuumFunctionGroup(configuration, sessionInfo);
        }

        /// <summary>
        /// Calling this again replaces chamber and pressure with new instances.
        /// </summary>
        public void InitializeVacuumFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            chamber = SalLogger.Create<Chamber, IChamber>(configuration, sessionInfo);
            pressure = SalLogger.Create<VacuumPressures, IVacuumPressure>(configuration, sessionInfo);
        }

        /// <summary>
        /// Every compartment object is created, but it is added only when available. A column's
        /// children are checked only if the column itself is available, so an unavailable column
        /// drops its children too.
        /// </summary>
        protected override void Initialize()
        {
            // The compartment constructors derive child names from this path, for example
            // "Instrument.Vacuum.Compartments.IonColumn.Bottom".
            IIonColumnCompartement ionColumn = SalLogger.Create<IonColumnVacuumCompartment, IIonColumnCompartement>(SessionInfo, "Instrument.Vacuum.Compartments.IonColumn");
            // The cast requires the created object to implement IIsAvailable, or an
            // InvalidCastException is thrown.
            if (((IIsAvailable)ionColumn).IsAvailable)
            {
                compartments.Add(ionColumn);
                if (((IIsAvailable)ionColumn.Source).IsAvailable)
                    compartments.Add(ionColumn.Source);
                if (((IIsAvailable)ionColumn.Bottom).IsAvailable)
                    compartments.Add(ionColumn.Bottom);
            }

            IElectronColumnCompartement electronColumn = SalLogger.Create<ElectronColumnVacuumCompartment, IElectronColumnCompartement>(SessionInfo, "Instrument.Vacuum.Compartments.ElectronColumn");
            if (((IIsAvailable)electronColumn).IsAvailable)
            {
                compartments.Add(electronColumn);
                if (((IIsAvailable)electronColumn.Source).IsAvailable)
                    compartments.Add(electronColumn.Source);
                if (((IIsAvailable)electronColumn.Middle).IsAvailable)
                    compartments.Add(electronColumn.Middle);
            }

            // The load lock's accesses and lid-lift actions are not added to the list. Only the
            // load-lock compartment itself is added.
            ILoadLockCompartement loadLock = SalLogger.Create<LoadLockCompartement, ILoadLockCompartement>(SessionInfo, "Instrument.Vacuum.Compartments.Loadlock");
            if (((IIsAvailable)loadLock).IsAvailable)
            {
                compartments.Add(loadLock);
            }


            // This local chamber is separate from the chamber field. The field keeps the IChamber
            // created in InitializeVacuumFunctionGroup.
            IChamberCompartment chamber = SalLogger.Create<ChamberCompartment, IChamberCompartment>(SessionInfo, "Instrument.Vacuum.Compartments.Chamber");
            if (((IIsAvailable)chamber).IsAvailable)
            {
                compartments.Add(chamber);
            }
        }

        /// <summary>
        /// Throws SALVacuumException when the field is null instead of returning null.
        /// VacuumPressure below does the same.
        /// </summary>
        public IChamber Chamber
        {
            get
            {
                if (chamber == null)
                    throw new SALVacuumException("Chamber is not available");
                return chamber;
            }
        }

        public IVacuumPressure VacuumPressure
        {
            get
            {
                if (pressure == null)
                    throw new SALVacuumException("Vacuum Pressure is not available");
                return pressure;
            }
        }

        /// <summary>
        /// Returns this, so Compartments.Compartments and Compartments.GetCompartment reach the
        /// explicit implementations below.
        /// </summary>
        public IVacuumCompartments Compartments
        {
            get { return this; }
        }

        IList<IVacuumCompartment> IVacuumCompartments.Compartments
        {
            // AsReadOnly returns a wrapper, so callers cannot add or remove items but still see
            // the list's current contents.
            get { return compartments.AsReadOnly(); }
        }

        /// <summary>
        /// Returns the first compartment assignable to T, following the list order, or default(T)
        /// (null for an interface) when none matches. For example,
        /// GetCompartment&lt;IElectronColumnCompartement&gt;() returns the electron column only if
        /// it was available.
        /// </summary>
        T IVacuumCompartments.GetCompartment<T>()
        {
            T target = default(T);
            foreach (var item in compartments)
            {
                if (item is T)
                {
                    target = (T)item;
                    break;
                }
            }
            return target;
        }

        public IServiceView ServiceView
        {
            get { return serviceView; }
        }
    }
}
