/*
 * Wraps an object-model spot-mode settings item. It reads and writes the spot position as an x, y
 * pair through ISpotModeSettings and offers a CorrectedPositionChanged event. The event is backed
 * by a private delegate, and raising it packs the two coordinates into a PointDouble.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Beams
{
    internal class OMBeamSpotModeSettings : ObjectModelObject
    {
        #region Constructors/Destructor/releated methods

        public OMBeamSpotModeSettings(ISessionInformation sessionInfo, string beamSpotModeSettingsObjectName) :
            base(sessionInfo, beamSpotModeSettingsObjectName)
        {

        }
        #endregion

        /// <summary>
        /// Casts on each call, so an object that is not ISpotModeSettings throws
        /// InvalidCastException here and in SetPosition.
        /// </summary>
        public void GetPosition(out double x, out double y)
        {
            ((Rendario.XT.Instrument.gen.ISpotModeSettings)OMObject).GetPosition(out x, out y);
        }

        public void SetPosition(double x, double y)
        {
            ((Rendario.XT.Instrument.gen.ISpotModeSettings)OMObject).SetPosition(x, y);
        }

        /// <summary>
        /// Backing delegate for CorrectedPositionChanged; the explicit add and remove accessors
        /// only combine into it.
        /// </summary>
        event EventHandler<EventArgs<PointDouble>> correctedPositionChanged;

        public event EventHandler<EventArgs<PointDouble>> CorrectedPositionChanged
        {
            add { correctedPositionChanged += value; }
            remove { correctedPositionChanged -= value; }
        }

        /// <summary>
        /// OnPositionChanged proxy
        /// </summary>
        /// <param name="x">The changed X position</param>
        /// <param name="y">The changed Y position</param>
        private void OMObjectBeamScanning_OnPositionChanged(double x, double y)
        {
            var pt = new PointDouble(x, y);
            OnCorrectedPositionChanged(pt);
        }

        private void OnCorrectedPositionChanged(PointDouble pt)
        {
            // The null-conditional invoke makes raising with no subscribers a no-op; the sender is
            // this wrapper.
            correctedPositionChanged?.Invoke(this, new EventArgs<PointDouble>(pt));
        }
    }
}
