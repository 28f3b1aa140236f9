/*
 * Groups the parameter objects of a beam's lower octupole under one object model name. The
 * constructor builds each child's full name from the given base and creates its wrapper once. The
 * properties expose these wrappers through interfaces and are not reassigned after construction.
 * Isolation mode sits directly under the base. The meridian stig isolation, the prescaler and the
 * X and Y stigmator values sit under StigmatorDC, and the X and Y deflection values sit under
 * BeamDeflectionDC.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ExtendedControl
{
    public class BeamLowerOctupole : IBeamLowerOctupole
    {
        private const string InIsolationModeObjectModelName = "InIsolationMode";
        private const string MeridianLowerStigIsolationObjectModelName = "StigmatorDC.MeridianLowerStigIsolation";
        private const string BeamDeflectionDCObjectModelName = "BeamDeflectionDC";
        private const string StigmatorDCObjectModelName = "StigmatorDC";

        /// <summary>
        /// Constructor for BeamLowerOctupole
        /// </summary>
        /// <param name="sessionInfo">Object providing session information</param>
        /// <param name="LowerOctupoleObjectModelName">Name of object model object for the beam lower octupole</param>
        public BeamLowerOctupole(ISessionInformation sessionInfo, string LowerOctupoleObjectModelName)
        {
            // Plain concatenation with a dot gives <base>.InIsolationMode.
            InIsolationMode = new Beams.InIsolationMode(sessionInfo, LowerOctupoleObjectModelName + "." + InIsolationModeObjectModelName);

            MeridianLowerStigIsolation = new Beams.MeridianLowerStigIsolation(sessionInfo, LowerOctupoleObjectModelName + "." + MeridianLowerStigIsolationObjectModelName);

            // With the base used by ExtendedControlGroup, this yields
            // Instrument.ExtendedControl.ElectronBeam.LowerOctupole.BeamDeflectionDC.X.
            string beamDeflectionDCXName = string.Format(@"{0}.{1}.{2}", LowerOctupoleObjectModelName, BeamDeflectionDCObjectModelName, "X");
            BeamDeflectionDCX = new Beams.BeamDeflectionDCX(sessionInfo, beamDeflectionDCXName);

            string beamDeflectionDCYName = string.Format(@"{0}.{1}.{2}", LowerOctupoleObjectModelName, BeamDeflectionDCObjectModelName, "Y");
            BeamDeflectionDCY = new Beams.BeamDeflectionDCY(sessionInfo, beamDeflectionDCYName);

            // The prescaler, X and Y names follow the same <base>.StigmatorDC.<child> pattern.
            string stigmatorDCPrescalerName = string.Format(@"{0}.{1}.{2}", LowerOctupoleObjectModelName, StigmatorDCObjectModelName, "Prescaler");
            StigmatorDCPrescaler = new Beams.StigmatorDCPrescaler(sessionInfo, stigmatorDCPrescalerName);

            string stigmatorDCXName = string.Format(@"{0}.{1}.{2}", LowerOctupoleObjectModelName, StigmatorDCObjectModelName, "X");
            StigmatorDCX = new Beams.StigmatorDCX(sessionInfo, stigmatorDCXName);

            string stigmatorDCYName = string.Format(@"{0}.{1}.{2}", LowerOctupoleObjectModelName, StigmatorDCObjectModelName, "Y");
            StigmatorDCY = new Beams.StigmatorDCY(sessionInfo, stigmatorDCYName);
        }

        public Rendario.Applications.SAL.BeamLowerOctupole.IInIsolationMode InIsolationMode { get; private set; }

        public Rendario.Applications.SAL.BeamLowerOctupole.IMeridianLowerStigIsolation MeridianLowerStigIsolation { get; private set; }

        public Rendario.Applications.SAL.BeamLowerOctupole.IBeamDeflectionDCX BeamDeflectionDCX { get; private set; }

        public Rendario.Applications.SAL.BeamLowerOctupole.IBeamDeflectionDCY BeamDeflectionDCY { get; private set; }

        public Rendario.Applications.SAL.BeamLowerOctupole.IStigmatorDCPrescaler StigmatorDCPrescaler { get; private set; }

        public Rendario.Applications.SAL.BeamLowerOctupole.IStigmatorDCX StigmatorDCX { get; private set; }

        public Rendario.Applications.SAL.BeamLowerOctupole.IStigmatorDCY StigmatorDCY { get; private set; }
    }
}
