/*
 * Builds the object-model wrappers for one lower octupole, all in the constructor. Each wrapper
 * gets the shared session and a dotted name formed from the caller's root name plus a fixed
 * sub-path. All seven wrappers are created once and kept in properties that only the constructor
 * sets.
 */
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.BeamLowerOctupole;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ExtendedControl
{
    public class BeamLowerOctupole : IBeamLowerOctupole
    {
        public IInIsolationMode InIsolationMode { get; private set; }
        public IMeridianLowerStigIsolation MeridianLowerStigIsolation { get; private set; }
        public IBeamDeflectionDCX BeamDeflectionDCX { get; private set; }
        public IBeamDeflectionDCY BeamDeflectionDCY { get; private set; }
        public IStigmatorDCPrescaler StigmatorDCPrescaler { get; private set; }
        public IStigmatorDCX StigmatorDCX { get; private set; }
        public IStigmatorDCY StigmatorDCY { get; private set; }

        private const string InIsolationModeObjectModelName = "InIsolationMode";
        
        /// <summary>
        /// This constant already contains its "StigmatorDC." parent segment, so it is appended
        /// straight after the root. For example, root "Lower" gives
        /// "Lower.StigmatorDC.MeridianLowerStigIsolation".
        /// </summary>
        private const string MeridianLowerStigIsolationObjectModelName = "StigmatorDC.MeridianLowerStigIsolation";

        private const string BeamDeflectionDCObjectModelName = "BeamDeflectionDC";

        private const string StigmatorDCObjectModelName = "StigmatorDC";

        /// <summary>
        /// The root name is not validated. A null or empty root produces names that begin with a
        /// dot, such as ".InIsolationMode".
        /// </summary>
        public BeamLowerOctupole(ISessionInformation sessionInfo, string LowerOctupoleObjectModelName)
        {
            //InIsolationMode
            InIsolationMode = new InIsolationMode(sessionInfo,
                LowerOctupoleObjectModelName
                + "."
                + InIsolationModeObjectModelName);

            //MeridianLowerStigIsolation
            MeridianLowerStigIsolation = new MeridianLowerStigIsolation(sessionInfo,
                LowerOctupoleObjectModelName
                + "."
                + MeridianLowerStigIsolationObjectModelName);

            //BeamDeflectionDCX
            string BeamDeflectionDCXObjectModelName = string.Format("{0}.{1}.X",
                LowerOctupoleObjectModelName,
                BeamDeflectionDCObjectModelName);
            // With root "Octupole" this resolves to "Octupole.BeamDeflectionDC.X". The Y wrapper
            // below differs only in its final segment.
            BeamDeflectionDCX = new BeamDeflectionDCX(sessionInfo, BeamDeflectionDCXObjectModelName);

            //BeamDeflectionDCY
            string BeamDeflectionDCYObjectModelName = string.Format("{0}.{1}.Y",
                LowerOctupoleObjectModelName,
                BeamDeflectionDCObjectModelName);
            BeamDeflectionDCY = new BeamDeflectionDCY(sessionInfo, BeamDeflectionDCYObjectModelName);

            //DC Part
            //StigmatorDCPrescaler
            string StigmatorDCPrescalerObjectModelName = string.Format("{0}.{1}.Prescaler",
                LowerOctupoleObjectModelName,
                StigmatorDCObjectModelName);
            // Prescaler, X and Y all sit under the same StigmatorDC parent. For example,
            // "Octupole.StigmatorDC.Prescaler", then ".X" and ".Y".
            StigmatorDCPrescaler = new StigmatorDCPrescaler(sessionInfo, StigmatorDCPrescalerObjectModelName);

            //StigmatorDCX
            string StigmatorDCXObjectModelName = string.Format("{0}.{1}.X",
                LowerOctupoleObjectModelName,
                StigmatorDCObjectModelName);
            StigmatorDCX = new StigmatorDCX(sessionInfo, StigmatorDCXObjectModelName);

            //StigmatorDCY
            string StigmatorDCYObjectModelName = string.Format("{0}.{1}.Y",
                LowerOctupoleObjectModelName,
                StigmatorDCObjectModelName);
            StigmatorDCY = new StigmatorDCY(sessionInfo, StigmatorDCYObjectModelName);
        }
    }
}
