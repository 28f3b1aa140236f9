/*
 * Groups the instrument's vacuum pressure readings into one object. Each of nine object model
 * paths gets its own wrapper, created in the constructor and held for the object's lifetime. Eight
 * readings are exposed twice: once as a generic IPressure and once through a specifically typed
 * property. The generic getter returns the typed one, so both hand out the same instance. The
 * electron column source reading is exposed only through its typed property.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Vacuum.ServiceView;
using Rendario.Applications.SAL.Vacuum.Common;
using PressureValue = Rendario.Common.Quantities.Pressure;

namespace Rendario.Applications.SAL.Vacuum
{
    public class VacuumPressures : IVacuumPressure
    {
        /// <summary>
        /// Object model paths, each prefixed with Constants.ObjectModelPrefix. The electron column
        /// reading comes from the middle compartment and the ion column reading from the bottom
        /// compartment. The second electron column and electron source readings use the separate
        /// EColumn and ESource paths.
        /// </summary>
        private const string chamberPressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.Chamber.Pressure";
        private const string EColumnPressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.ElectronColumn.Middle.Pressure";
        private const string IColumnPressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.IonColumn.Bottom.Pressure";
        private const string ESourcePressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.ESource.Pressure";
        private const string EColumnPressure2ObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.EColumn.Pressure";
        private const string IGPLowerPressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.IGPLower.Pressure";
        private const string IGPUpperPressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.IGPUpper.Pressure";
        private const string LoadLockPressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.Loadlock.Pressure";
        private const string EColumnSourcePressureObjectModelName = Constants.ObjectModelPrefix + "Vacuum.Compartments.ElectronColumn.Source.Pressure";

        /// <summary>
        /// Each field is assigned once, in the constructor, and never replaced afterwards.
        /// </summary>
        private ChamberPressureControlItem chamberPressure;
        private EColumnPressureParameter eColumnPressure;
        private EColumPressure2ControlItem eColumnPressure2;
        private ESourcePressureControlItem eSourcePressure;
        private IColumnPressureParameter iColumnPressure;
        private IGPLowerPressureControlItem iIGPLowerPressure;
        private IGPUpperPressureControlItem iGPUpperPressure;
        private LoadlockPressureControlItem loadLockPressure;
        private VacuumPressureParameter eColumnSourcePressure;

        /// <summary>
        /// This constructor checks no availability; all nine wrappers are built unconditionally
        /// from the same session.
        /// </summary>
        public VacuumPressures(SALConfiguration configuration, SessionInformation sessionInfo)
        {
            chamberPressure = new ChamberPressureControlItem(sessionInfo, chamberPressureObjectModelName);
            eColumnPressure = new EColumnPressureParameter(sessionInfo, EColumnPressureObjectModelName);
            iColumnPressure = new IColumnPressureParameter(sessionInfo, IColumnPressureObjectModelName);
            eColumnPressure2 = new EColumPressure2ControlItem(sessionInfo, EColumnPressure2ObjectModelName);
            eSourcePressure = new ESourcePressureControlItem(sessionInfo, ESourcePressureObjectModelName);
            iIGPLowerPressure = new IGPLowerPressureControlItem(sessionInfo, IGPLowerPressureObjectModelName);
            iGPUpperPressure = new IGPUpperPressureControlItem(sessionInfo, IGPUpperPressureObjectModelName);
            loadLockPressure = new LoadlockPressureControlItem(sessionInfo, LoadLockPressureObjectModelName);
            eColumnSourcePressure = new VacuumPressureParameter(sessionInfo, EColumnSourcePressureObjectModelName);
        }

        /// <summary>
        /// Delegates to ChamberPressureTarget, so ChamberPressure and ChamberPressureTarget return
        /// the same object. The other IPressure getters below follow the same pattern with their
        /// typed counterparts.
        /// </summary>
        public IPressure ChamberPressure
        {
            get { 
                return ChamberPressureTarget;
            }
        }

        /// <summary>
        /// Reads the electron column middle compartment, not the EColumn path used by
        /// EColumPressure2.
        /// </summary>
        public IPressure EColumnPressure
        {
            get
            {
                return EColumnPressureParam;
            }
        }

        public IPressure IGPUpperPressure
        {
            get
            {
                return IGPUpperPressureTarget;
            }
        }

        public IPressure IGPLowerPressure
        {
            get
            {
                return IGPLowerPressureTarget;
            }
        }

        public IPressure IColumnPressure
        {
            get
            {
                return IColumnPressureParam;
            }
        }

        public IPressure LoadlockPressure
        {
            get
            {
                return LoadlockPressureTarget;
            }
        }

        public IPressure ESourcePressure
        {
            get
            {
                return ESourcePressureTarget;
            }
        }

        /// <summary>
        /// Reads the EColumn path, distinct from EColumnPressure.
        /// </summary>
        public IPressure EColumPressure2
        {
            get
            {
                return EColumPressure2Target;
            }
        }

        /// <summary>
        /// Typed accessors return the fields directly. The Target suffix goes with control item
        /// wrappers and the Param suffix with parameter wrappers.
        /// </summary>
        public IChamberPressure ChamberPressureTarget
        {
            get
            {
                return chamberPressure;
            }
        }

        public IEColumPressure2 EColumPressure2Target
        {
            get
            {
                return eColumnPressure2;
            }
        }

        public IEColumnPressure EColumnPressureParam
        {
            get
            {
                return eColumnPressure;
            }
        }

        public IESourcePressure ESourcePressureTarget
        {
            get
            {
                return eSourcePressure;
            }
        }

        public IIColumnPressure IColumnPressureParam
        {
            get
            {
                return iColumnPressure;
            }
        }

        public IIGPLowerPressure IGPLowerPressureTarget
        {
            get
            {
                return iIGPLowerPressure;
            }
        }

        public IIGPUpperPressure IGPUpperPressureTarget
        {
            get
            {
                return iGPUpperPressure;
            }
        }

        public ILoadlockPressure LoadlockPressureTarget
        {
            get
            {
                return loadLockPressure;
            }
        }

        /// <summary>
        /// Backed by the generic VacuumPressureParameter rather than a dedicated class, and with no
        /// IPressure counterpart above.
        /// </summary>
        public IElectronColumnSourcePressure ElectronColumnSourcePressure
        {
            get
            {
                return eColumnSourcePressure;
            }
        }
    }
}
