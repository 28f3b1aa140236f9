using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.BeamLowerOctupole;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Settings and calculations in this area are performed at the level of individual stigmators
    /// and beam deflection units to select a channel for the output voltage generator(s).
    /// Factors that determine the output channels:
    /// x' = x·cosθ + y·sinθ
    /// y' = y·cosθ - x·sinθ
    /// where x,y are as entered by the user and x',y' the real device corrections.
    /// This setting is read only for the user. The EM scripts will select an appropriate
    /// Isolation Mode according to TFP-390.
    /// The software reports instrument warning after specific commands if the instrument
    /// is not in any of the control modes or if the instrument hardware needs to be replaced.
    /// In normal mode settings are interpreted as described in case 3 above (normal).
    /// </summary>
    public class InIsolationMode : ObjectModelControlItemBoolean, IInIsolationMode
    {
        #region class functions

        /// <summary>
        /// Its target value decides whether BeamDeflectionDCX and BeamDeflectionDCY are
        /// controllable.
        /// </summary>
        public InIsolationMode(
            ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
