/*
 * Wraps the spot-mode settings object. Getting and setting the position go straight to
 * ISpotModeSettings. A position-change handler turns the raw coordinates into a PointDouble and
 * raises correctedPositionChanged.
 */
using Rendario.Applications.SAL.Infrastructure;
using xTInstrument;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMBeamSpotModeSettings : ObjectModelObject
    {
        public OMBeamSpotModeSettings(ISessionInformation sessionInfo, string beamSpotModeSettingsObjectName)
            : base(sessionInfo, beamSpotModeSettingsObjectName)
        {
        }

        /// <summary>
        /// The cast throws if the bound object is not an ISpotModeSettings, and COM errors are not
        /// translated here.
        /// </summary>
        public void GetPosition(out double x, out double y)
        {
            ((ISpotModeSettings)OMObject).GetPosition(out x, out y);
        }

        public void SetPosition(double x, double y)
        {
            ((ISpotModeSettings)OMObject).SetPosition(x, y);
        }

        event System.EventHandler<Rendario.EventArgs<Common.Quantities.PointDouble>> correctedPositionChanged;

        void OMObjectBeamScanning_OnPositionChanged(double x, double y)
        {
            Common.Quantities.PointDouble pt = new Common.Quantities.PointDouble(x, y);
            OnCorrectedPositionChanged(pt);
        }

        private void OnCorrectedPositionChanged(Common.Quantities.PointDouble pt)
        {
            // Copied to a local so the null test and the call use the same delegate, even if a
            // subscriber leaves in between.
            var correctedPositionChangedHandle = correctedPositionChanged;
            if (correctedPositionChangedHandle != null)
            {
                correctedPositionChangedHandle(this, new Rendario.EventArgs<Common.Quantities.PointDouble>(pt));
            }
        }
    }
}
