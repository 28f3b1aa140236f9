/*
 * Supplies beam spot mode settings that hold no state. Every getter returns a default or newly
 * built value, the constructor ignores its arguments and SetXYParams does nothing, so the only
 * observable behavior is the CorrectedPositionChanged event raised by the two setters.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;
using System.Windows;

namespace Rendario.Applications.SAL.Beams
{
    public class BeamSpotModeSettings : IBeamSpotModeSettings
    {
        public BeamSpotModeSettings(ISessionInformation sessionInfo, string beamSpotModeSettingObjectName)
        {
        }

        public System.Windows.Point Position
        {
            get
            {
                return default(System.Windows.Point);
            }
            set
            {
                // The assigned value is not stored; the setter only raises
                // CorrectedPositionChanged with the current CorrectedPosition, which is always the
                // default point (0,0) because that getter returns default.
                this.CorrectedPositionChanged?.Invoke(this, new Rendario.EventArgs<PointDouble>(new PointDouble(this.CorrectedPosition.X, this.CorrectedPosition.Y)));
            }
        }

        public System.Windows.Point CorrectedPosition
        {
            get
            {
                return default(System.Windows.Point);
            }
            set
            {
                // As with Position, the assigned value is discarded and subscribers receive (0,0).
                this.CorrectedPositionChanged?.Invoke(this, new Rendario.EventArgs<PointDouble>(new PointDouble(this.CorrectedPosition.X, this.CorrectedPosition.Y)));
            }
        }

        public Time TimeOffset
        {
            // Each read constructs a new Time with its parameterless constructor.
            get { return new Time(); }
        }

        public DcmDriftCorrectionParametersSingleAxis XParams
        {
            get { return default(DcmDriftCorrectionParametersSingleAxis); }
        }

        public DcmDriftCorrectionParametersSingleAxis YParams
        {
            get { return default(DcmDriftCorrectionParametersSingleAxis); }
        }

        public void SetXYParams(Time timeOffset, DcmDriftCorrectionParametersSingleAxis valueX, DcmDriftCorrectionParametersSingleAxis valueY)
        {

        }

        /// <summary>
        /// With no subscribers, the null-conditional Invoke in both setters makes them do nothing.
        /// </summary>
        public event EventHandler<Rendario.EventArgs<PointDouble>> CorrectedPositionChanged;
    }
}
