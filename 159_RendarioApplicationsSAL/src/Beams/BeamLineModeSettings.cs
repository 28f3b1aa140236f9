using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Line-mode settings for one beam, bound to the object "&lt;beam scanning
    /// name&gt;.LineModeSettings".
    /// </summary>
    public class BeamLineModeSettings : IBeamLineModeSettings
    {
        #region members declaration

        private const string LineModeSettingsObjectModelName = "LineModeSettings";

        //The associated Object model wrapper.
        private readonly OMObjectBeamLineModeSettings beamLineModeSettings = null; 

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BeamLineModeSettings" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="beamScanningObjectName">Name of the beam scanning object model name for this beam.</param>
        public BeamLineModeSettings(ISessionInformation sessionInfo, string beamScanningObjectName)

        {
            // For example "Beam.Scanning" becomes "Beam.Scanning.LineModeSettings".
            string lineModeSettingsObjectName = string.Format("{0}.{1}", beamScanningObjectName,LineModeSettingsObjectModelName);
           
            beamLineModeSettings = new OMObjectBeamLineModeSettings(sessionInfo, lineModeSettingsObjectName);
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the vertical position in micro-meters. used only 
        /// when line mode is on. This value specifies the Y coordinates 
        /// of the horizontal line along which the scanning will be done .
        /// This value is in reference to the center of the linescan image.
        /// </summary>
        /// <value>The position(um)</value>
        public double VerticalPosition
        {
            // Micrometres, relative to the centre of the linescan image; passed through with no
            // conversion.
            get { return beamLineModeSettings.GetPosition(); }
            set { beamLineModeSettings.SetPosition(value); }
        }
        
        #endregion

        


    }
}
