/*
 * Exposes positioning options as a facade over a function group, reading almost every member
 * straight from the group's beam-independent positioning object. The query and link action for the
 * Z-to-free-working-distance link are different: they branch on the group's
 * UseCompustagePositioning flag and use the compustage object when it is set. Tilt-map refresh
 * prefers the tilt map parameter and falls back to the coincidence working distance.
 * CanRefreshTiltMap reports whether either path can act. The group passed in must not be null,
 * since no member checks it.
 */
namespace Rendario.Applications.SAL.Positioning
{
    public class PositioningOptions : IPositioningOptions
    {
        /// <summary>
        /// Nothing is cached here, so each member reads the group's current sub-objects on every
        /// call.
        /// </summary>
        PositioningFunctionGroupBase functionGroup;

        public PositioningOptions(PositioningFunctionGroupBase functionGroup)
        {
            this.functionGroup = functionGroup;
        }

        public IStageCenterX StageCenterX
        {
            get { return this.functionGroup.beamIndependentPositioning.stageCenterX; }
        }

        public IStageCenterY StageCenterY
        {
            get { return this.functionGroup.beamIndependentPositioning.stageCenterY; }
        }

        public IStageIsInTouchAlarm StageIsInTouchAlarm
        {
            get { return this.functionGroup.beamIndependentPositioning.StageIsInTouchAlarm; }
        }

        public IAutoZeroBeamShift AutoZeroBeamShift
        {
            get { return this.functionGroup.beamIndependentPositioning.AutoZeroBeamShift; }
        }

        public bool IsRelinkZPosToFreeWorkingDistanceRecommended
        {
            get { return this.functionGroup.beamIndependentPositioning.IsRelinkZPosToFreeWorkingDistanceRecommended(); }
        }

        /// <summary>
        /// In compustage mode the compustage object answers; otherwise the beam-independent
        /// positioning is asked. Example: with UseCompustagePositioning true, the beam-independent
        /// link state is never consulted.
        /// </summary>
        public bool IsZPosLinkedToFreeWorkingDistance
        {
            get
            {
                if (this.functionGroup.UseCompustagePositioning)
                {
                    return this.functionGroup.compustagePositioning.IsLinked();
                }
                return this.functionGroup.beamIndependentPositioning.IsZPosLinkedToFreeWorkingDistance(); }
        }

        /// <summary>
        /// Makes the same mode choice as IsZPosLinkedToFreeWorkingDistance, so a link made here is
        /// reported by that query.
        /// </summary>
        public void LinkZPosToFreeWorkingDistance()
        {
            if (this.functionGroup.UseCompustagePositioning)
            {
                this.functionGroup.compustagePositioning.LinkZToWorkingDistance();
            }
            else
            {
                this.functionGroup.beamIndependentPositioning.LinkZPosToFreeWorkingDistance();
                Sleeping.Sleep(0);
            }
        }

        public IMoveWithBeamShift MoveWithBeamShift
        {
            get { return this.functionGroup.beamIndependentPositioning.MoveWithBeamShift; }
        }

        public ISafeStageMoves SafeStageMoves
        {
            get { return this.functionGroup.beamIndependentPositioning.SafeStageMoves; }
        }

  

        /// <summary>
        /// Unlike linking, unlinking always goes to beam-independent positioning, whatever the
        /// value of UseCompustagePositioning.
        /// </summary>
        public void UnlinkZPosToFreeWorkingDistance()
        {
            this.functionGroup.beamIndependentPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        public ILockedAxes LockedAxes
        {
            get { return this.functionGroup.beamIndependentPositioning.lockedAxes; }
        }

        public INotHomedAxes NotHomedAxes
        {
            get { return this.functionGroup.beamIndependentPositioning.notHomedAxes; }
        }

        public IReadableAxes ReadableAxes
        {
            get { return this.functionGroup.beamIndependentPositioning.readableAxes; }
        }

        public IUnavailableAxes UnavailableAxes
        {
            get { return this.functionGroup.beamIndependentPositioning.unavailableAxes; }
        }

        public IWritableAxes WritableAxes
        {
            get { return this.functionGroup.beamIndependentPositioning.writableAxes; }
        }

        public ITiltMapEnabled TiltMapEnabled
        {
            get { return this.functionGroup.beamIndependentPositioning.tiltMapEnabled; }
        }

        public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled
        {
            get { return this.functionGroup.beamIndependentPositioning.zTiltSafetyMapEnabled; }
        }

        public IStageRestrictionLimits StageRestrictionLimits
        {
            get { return this.functionGroup.beamIndependentPositioning.StageRestrictionLimits; }
        }

        public IStageRecording StageRecording
        {
            get { return this.functionGroup.beamIndependentPositioning.StageRecording; }
        }

        /// <summary>
        /// Like most members here this passes the group's object through, and a null from the group
        /// is returned unchanged.
        /// </summary>
        public ITouchAlarmState TouchAlarmState => this.functionGroup.beamIndependentPositioning.touchAlarmState;


        /// <summary>
        /// Refreshes tilt map. If TiltMapEnabled not available it will write CoincidenceWD
        /// </summary>
        public void RefreshTiltMap()
        {
            // The tilt map takes priority; the null test comes first so IsAvailable is never read
            // on a missing object.
            if (this.TiltMapEnabled != null && this.TiltMapEnabled.IsAvailable)
            {
                this.TiltMapEnabled.RefreshTiltMap();
            }
            else
            {
                // Fallback path: the current actual coincidence working distance is written back
                // as its target; if neither object exists the call does nothing.
                if (this.functionGroup.beamIndependentPositioning.coincidenceWD != null)
                {
                    this.functionGroup.beamIndependentPositioning.coincidenceWD.TargetValue =
                        this.functionGroup.beamIndependentPositioning.coincidenceWD.ActualValue;
                }
            }
        }

        /// <summary>
        /// Can only refresh tilt map if TiltMap or CoincidenceWD is available.
        /// </summary>
        public bool CanRefreshTiltMap()
        {
            // Uses the same two conditions as RefreshTiltMap, so true means that call will act on
            // one of the two objects rather than doing nothing.
            return (this.TiltMapEnabled != null && this.TiltMapEnabled.IsAvailable) 
                   || this.functionGroup.beamIndependentPositioning.coincidenceWD != null;
        }

        public void AcknowledgeTouchAlarm()
        {
            this.functionGroup.beamIndependentPositioning.AcknowledgeTouchAlarm();
        }
    }
}
