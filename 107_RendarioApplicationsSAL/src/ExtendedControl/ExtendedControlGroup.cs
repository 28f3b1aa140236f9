using Rendario.Applications.SAL.GasInjection;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.ExtendedControl
{
    /// <summary>
    /// ExtendedControlGroup groups the extended control features, such as the lower octupole.
    /// </summary>  
    public class ExtendedControlGroup : FunctionGroup, IExtendedControl
    {
        /// <summary>
        /// Prefix for the whole group; joined with the next constant it gives
        /// "Instrument.ExtendedControl.ElectronBeam.LowerOctupole".
        /// </summary>
        private const string ExtendedControlObjectModelName = "Instrument.ExtendedControl";
        private const string LowerOctupoleObjectModelName = "ElectronBeam.LowerOctupole";

        /// <summary>
        /// Initializes a new instance of the ExtendedControlGroup class.
        /// </summary>
        /// <param name="configuration">Creates managed and unmanaged com objects.</param>
        /// <param name="sessionInfo">Defines current session information.</param>
        public ExtendedControlGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // This full name is passed to BeamLowerOctupole as the prefix for every child object.
            string lowerOctupoleObjectModelName = string.Format("{0}.{1}", ExtendedControlGroup.ExtendedControlObjectModelName, LowerOctupoleObjectModelName);
            this.BeamLowerOctupole = new BeamLowerOctupole(sessionInfo, lowerOctupoleObjectModelName);
        }

        #region IExtendedControl Members

        /// <summary>
        /// Gets the lower octupole of the extended control group.
        /// </summary>
        public IBeamLowerOctupole BeamLowerOctupole { get; private set; }
        #endregion
    }
}
