/*
 * Hands out the vacuum pressure readings, creating a new typed object model item on every property
 * read from the stored session and a fixed short object name. The general IPressure properties
 * forward to the typed ones, so reading ChamberPressure builds a ChamberPressureControlItem named
 * ChamberPressure. Most readings are control items; EColumnPressure, IColumnPressure and
 * ElectronColumnSourcePressure are parameters.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Machines.Extensions;

namespace Rendario.Applications.SAL.Vacuum
{
    public class VacuumPressures : IVacuumPressure
    {
        private SessionInformation sessionInfo;
        /// <summary>
        /// Only the session is kept, and every item below is built from it.
        /// </summary>
        public VacuumPressures(SALConfiguration configuration, SessionInformation sessionInfo)
        {
            this.sessionInfo = sessionInfo;
        }

        /// <summary>
        /// pressure in the sample chamber
        /// </summary>
        public IPressure ChamberPressure
        {
            // This forwarding compiles only because each typed interface, such as
            // IChamberPressure, converts to IPressure.
            get { return ChamberPressureTarget; }
        }

        /// <summary>
        /// pressure in the electron column
        /// </summary>
        public IPressure EColumnPressure
        {
            get { return EColumnPressureParam; }
        }

        /// <summary>
        /// pressure in the upper ion column
        /// </summary>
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

        public IPressure EColumPressure2
        {
            get { return EColumPressure2Target; }
        }


        /// <summary>
        /// Each access returns a new instance, so two reads are never the same object; keep the
        /// returned item if one object is needed across calls.
        /// </summary>
        public IChamberPressure ChamberPressureTarget
        {
            get { return new ChamberPressureControlItem(sessionInfo, "ChamberPressure"); }
        }

        public IEColumPressure2 EColumPressure2Target
        {
            get { return new EColumPressure2ControlItem(sessionInfo, "EColumPressure2"); }
        }

        /// <summary>
        /// Unlike the other readings, this one has no IPressure forwarding property.
        /// </summary>
        public IElectronColumnSourcePressure ElectronColumnSourcePressure
        {
            get { return new VacuumPressureParameter(sessionInfo, "ElectronColumnSourcePressure"); }
        }

        public IEColumnPressure EColumnPressureParam
        {
            get { return new EColumnPressureParameter(sessionInfo, "EColumnPressure"); }
        }

        public IESourcePressure ESourcePressureTarget
        {
            get { return new ESourcePressureControlItem(sessionInfo, "ESourcePressure"); }
        }

        public IIColumnPressure IColumnPressureParam
        {
            get { return new IColumnPressureParameter(sessionInfo, "IColumnPressure"); }
        }

        public IIGPLowerPressure IGPLowerPressureTarget
        {
            get { return new IGPLowerPressureControlItem(sessionInfo, "IGPLowerPressure"); }
        }
               

        public IIGPUpperPressure IGPUpperPressureTarget
        {
            get { return new IGPUpperPressureControlItem(sessionInfo, "IGPUpperPressure"); }
        }

        public ILoadlockPressure LoadlockPressureTarget
        {
            get { return new LoadlockPressureControlItem(sessionInfo, "LoadlockPressure"); }
        }
    }
}
