/*
 * Groups the instrument's vacuum pressure readings. Each of the nine items is created eagerly in
 * the constructor from a fixed object-model path. Eight of them are exposed twice: once as a plain
 * IPressure and once through a typed interface, and both properties return the same object.
 * ElectronColumnSourcePressure is exposed only through its typed property.
 */
namespace Rendario.Applications.SAL.Vacuum
{
    using Rendario.Applications.SAL.Infrastructure;

    public class VacuumPressures : IVacuumPressure
    {
        #region Object model entries

        /// <summary>
        /// Object-model paths for each pressure. The chamber, electron column, ion column,
        /// load-lock and electron column source paths sit below compartment names that
        /// VacuumFunctionGroup also uses. ESource, EColumn, IGPLower and IGPUpper sit directly
        /// under Compartments.
        /// </summary>
        private const string chamberPressureObjectModelName = "Instrument.Vacuum.Compartments.Chamber.Pressure";
        private const string EColumnPressureObjectModelName = "Instrument.Vacuum.Compartments.ElectronColumn.Middle.Pressure";
        private const string IColumnPressureObjectModelName = "Instrument.Vacuum.Compartments.IonColumn.Bottom.Pressure";
        private const string ESourcePressureObjectModelName = "Instrument.Vacuum.Compartments.ESource.Pressure";
        private const string EColumnPressure2ObjectModelName = "Instrument.Vacuum.Compartments.EColumn.Pressure";
        private const string IGPLowerPressureObjectModelName = "Instrument.Vacuum.Compartments.IGPLower.Pressure";
        private const string IGPUpperPressureObjectModelName = "Instrument.Vacuum.Compartments.IGPUpper.Pressure";
        private const string LoadLockPressureObjectModelName = "Instrument.Vacuum.Compartments.Loadlock.Pressure";
        private const string EColumnSourcePressureObjectModelName = "Instrument.Vacuum.Compartments.ElectronColumn.Source.Pressure";

        #endregion Object model entries

        /// <summary>
        /// Items named "ControlItem" and "Parameter" are separate classes, but all nine are reached
        /// only through the properties below.
        /// </summary>
        private ChamberPressureControlItem chamberPressure;
        private EColumnPressureParameter eColumnPressure;
        private EColumPressure2ControlItem eColumnPressure2;
        private ESourcePressureControlItem eSourcePressure;
        private IColumnPressureParameter iColumnPressure;
        private IGPLowerPressureControlItem iIGPLowerPressure;
        private IGPUpperPressureControlItem iGPUpperPressure;
        private LoadlockPressureControlItem loadLockPressure;
        /// <summary>
        /// Unlike the other fields, this one uses the general VacuumPressureParameter type rather
        /// than a dedicated class.
        /// </summary>
        private VacuumPressureParameter eColumnSourcePressure;

        /// <summary>
        /// The configuration argument is not used. The constructor needs the concrete
        /// SALConfiguration and SessionInformation types, not their interfaces.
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
        /// Each IPressure property returns its typed counterpart. For example, ChamberPressure and
        /// ChamberPressureTarget both return the chamberPressure field, so each typed interface
        /// must convert to IPressure.
        /// </summary>
        public IPressure ChamberPressure
        {
            get { return ChamberPressureTarget; }
        }

        public IPressure EColumnPressure
        {
            get { return EColumnPressureParam; }
        }

        public IPressure IGPUpperPressure
        {
            get { return IGPUpperPressureTarget; }
        }

        public IPressure IGPLowerPressure
        {
            get { return IGPLowerPressureTarget; }
        }

        public IPressure IColumnPressure
        {
            get { return IColumnPressureParam; }
        }

        public IPressure LoadlockPressure
        {
            get { return LoadlockPressureTarget; }
        }

        public IPressure ESourcePressure
        {
            get { return ESourcePressureTarget; }
        }

        /// <summary>
        /// The name EColumPressure2 is spelled as it stands and maps to the "EColumn.Pressure"
        /// path, not to "ElectronColumn.Middle.Pressure".
        /// </summary>
        public IPressure EColumPressure2
        {
            get { return EColumPressure2Target; }
        }

        #region IVacuumPressure Members

        /// <summary>
        /// Typed accessors that expose the specific interface of each pressure item, so the same
        /// objects are also reachable without going through IPressure.
        /// </summary>
        public IChamberPressure ChamberPressureTarget
        {
            get { return chamberPressure; }
        }

        public IEColumPressure2 EColumPressure2Target
        {
            get { return eColumnPressure2; }
        }

        public IEColumnPressure EColumnPressureParam
        {
            get { return eColumnPressure; }
        }

        public IESourcePressure ESourcePressureTarget
        {
            get { return eSourcePressure; }
        }

        public IIColumnPressure IColumnPressureParam
        {
            get { return iColumnPressure; }
        }

        public IIGPLowerPressure IGPLowerPressureTarget
        {
            get { return iIGPLowerPressure; }
        }

        public IIGPUpperPressure IGPUpperPressureTarget
        {
            get { return iGPUpperPressure; }
        }

        public ILoadlockPressure LoadlockPressureTarget
        {
            get { return loadLockPressure; }
        }

        /// <summary>
        /// Has no IPressure-typed counterpart in this class. Its path is
        /// "ElectronColumn.Source.Pressure", which is separate from ESourcePressure.
        /// </summary>
        public IElectronColumnSourcePressure ElectronColumnSourcePressure
        {
            get { return eColumnSourcePressure; }
        }

        #endregion IVacuumPressure Members
    }
}
