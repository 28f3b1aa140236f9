/*
 * Function group exposing the electron beam lower octupole of the instrument's extended control.
 * The constructor creates the octupole under
 * Instrument.ExtendedControl.ElectronBeam.LowerOctupole, and Initialize adds no further setup.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ExtendedControl
{
    public class ExtendedControlGroup : FunctionGroup, IExtendedControl
    {
        private const string ExtendedControlObjectModelName = "Instrument.ExtendedControl";
        private const string LowerOctupoleObjectModelName = "ElectronBeam.LowerOctupole";

        public ExtendedControlGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Joining both constants with a dot gives the base from which every octupole child
            // name is built.
            string beamLowerOctupoleObjectName = string.Format(@"{0}.{1}", ExtendedControlObjectModelName, LowerOctupoleObjectModelName);
            BeamLowerOctupole = new BeamLowerOctupole(sessionInfo, beamLowerOctupoleObjectName);
        }

        /// <summary>
        /// Initialize the function group.
        /// </summary>
        protected override void Initialize()
        {
        }

        #region IExtendedControl Members

        public IBeamLowerOctupole BeamLowerOctupole { get; private set; }
        #endregion
    }
}
