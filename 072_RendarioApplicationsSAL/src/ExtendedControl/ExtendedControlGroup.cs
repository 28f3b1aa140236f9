/*
 * Sets up the extended-control function group; its only member is a lower-octupole object bound to
 * "Instrument.ExtendedControl.ElectronBeam.LowerOctupole", which is built in the constructor
 * because Initialize does nothing.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ExtendedControl
{
    public class ExtendedControlGroup : FunctionGroup, IExtendedControl
    {
        const string ExtendedControlObjectModelName = @"Instrument.ExtendedControl";
        const string LowerOctupoleObjectModelName = @"ElectronBeam.LowerOctupole";
        public ExtendedControlGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
        {
            string xtObjectName = $"{ExtendedControlObjectModelName}.{LowerOctupoleObjectModelName}";
            BeamLowerOctupole = new BeamLowerOctupole(sessionInfo, xtObjectName);
        }

        protected override void Initialize()
        {

        }


        public IBeamLowerOctupole BeamLowerOctupole { get; private set; }
    }
}
