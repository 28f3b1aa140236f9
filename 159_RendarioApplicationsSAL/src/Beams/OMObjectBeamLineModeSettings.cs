using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Casts OMObject to ILineModeSettings on every access instead of caching it.
    /// </summary>
    internal class OMObjectBeamLineModeSettings : ObjectModelObject
    {

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectBeamLineModeSettings" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="beamLineModeSettingsObjectName">Name of beam line mode settings object.</param>
        public OMObjectBeamLineModeSettings(ISessionInformation sessionInfo, string beamLineModeSettingsObjectName)
            : base(sessionInfo, beamLineModeSettingsObjectName)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <returns>The position.</returns>
        public double GetPosition()
        {
            // Throws an invalid cast if the bound object is not a line mode settings object.
            return ((ILineModeSettings)this.OMObject).Position; 
        }

         /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="position">The position.</param>
        public void SetPosition(double position)
        {

            ((ILineModeSettings)OMObject).Position = position; 
        }

        #endregion

    }
}
