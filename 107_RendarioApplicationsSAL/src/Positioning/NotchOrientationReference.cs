/*
 * Tracks the angle between the stage holder and the specimen, computed as motor-oriented R minus
 * specimen R, each normalised to [0, 360) degrees. It subscribes to the positioning's StageMoved
 * event at construction and raises ActualValueChanged when either angle differs from the values
 * cached by the last server read. A caller can override the reported value; while overridden,
 * ActualValue returns the override and the cached angles are not refreshed, and clearing the
 * override switches back to the computed value.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Class that contains data about an notch orientation status.
    /// </summary>
    class NotchOrientationReference : INotchOrientationReference
    {
        private BeamIndependentPositioning beamIndependentPositioning;
        /// <summary>
        /// Holder angle in degrees from the last GetAngleFromServer call; it starts at zero, so the
        /// first stage move with a nonzero holder angle raises the event.
        /// </summary>
        private double holderAngle;
        private double specimenAngle;
        /// <summary>
        /// Returned by ActualValue only while IsNotchOrientationReferenceOverridden is true.
        /// </summary>
        private Rendario.Common.Quantities.Angle overrideValue;

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="sessionInfo"> Sessioninformation object that is passed around to all creators.</param>
        /// <param name="objectModelObjectName">The name given to the object in the object model state.</param>
        /// <param name="beamIndependentPositioning">The positioning whose stage moves are followed.</param>
        public NotchOrientationReference(ISessionInformation sessionInfo, string objectModelObjectName, BeamIndependentPositioning beamIndependentPositioning)
        {
            this.beamIndependentPositioning = beamIndependentPositioning;
            // From here on each stage move runs the angle comparison in the handler below.
            beamIndependentPositioning.StageMoved += new EventHandler<Rendario.EventArgs<Position>>(beamIndependentPositioning_StageMoved);
        }

        private void beamIndependentPositioning_StageMoved(object sender, Rendario.EventArgs<Position> e)
        {
            Position holderPosition = beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.MotorOriented);
            Position specimenPosition = beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.Specimen);
            double newHolderAngle = NormalizeAngle(holderPosition.R.GetValue(Rendario.Common.Quantities.AngleUnit.Degree));
            double newSpecimenAngle = NormalizeAngle(specimenPosition.R.GetValue(Rendario.Common.Quantities.AngleUnit.Degree));

            // The handler only compares; the cache is refreshed when ActualValue reads the server,
            // which happens only while no override is set. The else branch means at most one event
            // is raised per move.
            if (Math.Abs(newHolderAngle - holderAngle) > double.Epsilon)
            {
                OnActualValueChanged(this.ActualValue);
            }
            else if (Math.Abs(newSpecimenAngle - specimenAngle) > double.Epsilon)
            {
                OnActualValueChanged(this.ActualValue);
            }
        }

        private void OnActualValueChanged(Rendario.Common.Quantities.Angle value)
        {
            EventHandler<Rendario.EventArgs<Rendario.Common.Quantities.Angle>> eh = ActualValueChanged;
            if (eh != null) eh(this, new Rendario.EventArgs<Rendario.Common.Quantities.Angle>(value));
        }

        public Rendario.Common.Quantities.Angle ActualValue
        {
            get 
            {
                if (this.IsNotchOrientationReferenceOverridden)
                {
                    return overrideValue;
                }
                else
                {
                    return GetAngleFromServer();
                }
            }
        }

        private Rendario.Common.Quantities.Angle GetAngleFromServer()
        {
            Position holderPosition = beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.MotorOriented);
            Position specimenPosition = beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.Specimen);
            holderAngle = NormalizeAngle(holderPosition.R.GetValue(Rendario.Common.Quantities.AngleUnit.Degree));
            specimenAngle = NormalizeAngle(specimenPosition.R.GetValue(Rendario.Common.Quantities.AngleUnit.Degree));
            // The difference is not normalised again, so it lies between -360 and 360; holder 10
            // and specimen 350 give -340.
            return new Rendario.Common.Quantities.Angle(holderAngle - specimenAngle);
        }

        private double NormalizeAngle(double angle)
        {
            // The C# remainder keeps the sign of the dividend, so -30 stays -30 and is then
            // shifted to 330; 725 becomes 5.
            angle = angle % 360.0;
            if (angle < 0.0) angle = angle + 360.0;
            return angle;
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public event EventHandler<Rendario.EventArgs<Rendario.Common.Quantities.Angle>> ActualValueChanged;

        public void OverrideNotchOrientationReference(Rendario.Common.Quantities.Angle value)
        {
            // Read before the override is set, so this is the server angle (refreshing the cache)
            // unless an earlier override was active.
            double oldValue = this.ActualValue.GetValue(Rendario.Common.Quantities.AngleUnit.Degree);
            double newValue = value.GetValue(Rendario.Common.Quantities.AngleUnit.Degree);
            IsNotchOrientationReferenceOverridden = true;
            this.overrideValue = value;
            // double.Epsilon is the smallest positive double, so any nonzero difference raises the
            // event.
            if (Math.Abs(oldValue - newValue) > double.Epsilon)
            {
                this.OnActualValueChanged(value);
            }
        }

        public void ClearOverriddenNotchOrientationReference()
        {
            if (this.IsNotchOrientationReferenceOverridden)
            {
                IsNotchOrientationReferenceOverridden = false;
                // The flag is cleared first, so the ActualValue passed to the event is the freshly
                // read server angle, not the override.
                if (Math.Abs(this.overrideValue.GetValue(Rendario.Common.Quantities.AngleUnit.Degree) - GetAngleFromServer().GetValue(Rendario.Common.Quantities.AngleUnit.Degree)) > double.Epsilon)
                {
                    this.OnActualValueChanged(this.ActualValue);
                }
            }
        }

        public bool IsNotchOrientationReferenceOverridden { get; private set; }
    }
}
