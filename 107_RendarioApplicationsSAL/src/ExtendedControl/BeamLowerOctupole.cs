using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.Beams;

namespace Rendario.Applications.SAL.ExtendedControl
{
    /// <summary>
    /// BeamLowerOctupole is an aggregator class for controlling lower octupole extended control.
    /// </summary>
    public class BeamLowerOctupole : IBeamLowerOctupole
    {
        /// <summary>
        /// Child names are joined to the octupole prefix with "." and end with an axis or prescaler
        /// suffix, for example "&lt;prefix&gt;.BeamDeflectionDC.X".
        /// </summary>
        private const string InIsolationModeObjectModelName = "InIsolationMode";

        /// <summary>
        /// A nested path under StigmatorDC, not a direct child of the octupole.
        /// </summary>
        private const string MeridianLowerStigIsolationObjectModelName = "StigmatorDC.MeridianLowerStigIsolation";

        private const string BeamDeflectionDCObjectModelName = "BeamDeflectionDC";
        private const string StigmatorDCObjectModelName = "StigmatorDC";

        /// <summary>
        /// Initializes a new instance of the BeamLowerOctupole class.
        /// </summary>
        /// <param name="sessionInfo">Define current session information.</param>
        public BeamLowerOctupole(ISessionInformation sessionInfo, string LowerOctupoleObjectModelName)
        {
            string inIsolationModeObjectName = string.Format("{0}.{1}", LowerOctupoleObjectModelName, BeamLowerOctupole.InIsolationModeObjectModelName);
            // Built first because both deflection axes take this instance in their constructors.
            this.InIsolationMode = new Rendario.Applications.SAL.Beams.InIsolationMode(sessionInfo, inIsolationModeObjectName);

            string meridianLowerStigIsolationObjectName = string.Format("{0}.{1}", LowerOctupoleObjectModelName, BeamLowerOctupole.MeridianLowerStigIsolationObjectModelName);
            this.MeridianLowerStigIsolation = new Rendario.Applications.SAL.Beams.MeridianLowerStigIsolation(sessionInfo, meridianLowerStigIsolationObjectName);

            // The same variable is reused for each of the five names below; each constructor gets
            // its value before it is reassigned.
            string extendedControlOctupoleObjectModelName = string.Format("{0}.{1}.X", LowerOctupoleObjectModelName, BeamLowerOctupole.BeamDeflectionDCObjectModelName);
            // Only the deflection axes get the isolation mode; the stigmator parts do not.
            this.BeamDeflectionDCX = new BeamDeflectionDCX(sessionInfo, extendedControlOctupoleObjectModelName, InIsolationMode);

            extendedControlOctupoleObjectModelName = string.Format("{0}.{1}.Y", LowerOctupoleObjectModelName, BeamLowerOctupole.BeamDeflectionDCObjectModelName);
            this.BeamDeflectionDCY = new BeamDeflectionDCY(sessionInfo, extendedControlOctupoleObjectModelName, InIsolationMode);

            extendedControlOctupoleObjectModelName = string.Format("{0}.{1}.Prescaler", LowerOctupoleObjectModelName, BeamLowerOctupole.StigmatorDCObjectModelName);
            this.StigmatorDCPrescaler = new StigmatorDCPrescaler(sessionInfo, extendedControlOctupoleObjectModelName);

            extendedControlOctupoleObjectModelName = string.Format("{0}.{1}.X", LowerOctupoleObjectModelName, BeamLowerOctupole.StigmatorDCObjectModelName);
            this.StigmatorDCX = new StigmatorDCX(sessionInfo, extendedControlOctupoleObjectModelName);

            extendedControlOctupoleObjectModelName = string.Format("{0}.{1}.Y", LowerOctupoleObjectModelName, BeamLowerOctupole.StigmatorDCObjectModelName);
            this.StigmatorDCY = new StigmatorDCY(sessionInfo, extendedControlOctupoleObjectModelName);
        }

        /// <summary>
        /// Gets lower octupole InIsolationMode SAL interface.
        /// </summary>
        public IInIsolationMode InIsolationMode { get; private set; }

        /// <summary>
        /// Gets lower octupole MeridianLowerStigIsolation SAL interface.
        /// </summary>
        public IMeridianLowerStigIsolation MeridianLowerStigIsolation { get; private set; }

        /// <summary>
        /// Gets lower octupole X scanning coil SAL interface.
        /// </summary>
        public IBeamDeflectionDCX BeamDeflectionDCX { get; private set; }

        /// <summary>
        /// Gets lower octupole Y scanning coil SAL interface.
        /// </summary>
        public IBeamDeflectionDCY BeamDeflectionDCY { get; private set; }

        /// <summary>
        /// Gets lower octupole stigmatorDC prescaler SAL interface.
        /// </summary>
        public IStigmatorDCPrescaler StigmatorDCPrescaler { get; private set; }

        /// <summary>
        /// Gets lower octupole StigmatorDCX SAL interface.
        /// </summary>
        public IStigmatorDCX StigmatorDCX { get; private set; }

        /// <summary>
        /// Gets lower octupole StigmatorDCY SAL interface.
        /// </summary>
        public IStigmatorDCY StigmatorDCY { get; private set; }
    }
}
