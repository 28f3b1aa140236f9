/*
 * Presents a function group's stage-positioning features as the IPositioningOptions surface. Most
 * members simply hand back the group's beam-independent positioning objects. Only linking Z to the
 * free working distance, and querying that link, choose between compustage and beam-independent
 * positioning through UseCompustagePositioning. Tilt-map refresh falls back to rewriting the
 * coincidence working distance when no tilt map is available.
 */
using CMN = Rendario.Common;
using Rendario.Common.Quantities;
using XT = Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    public class PositioningOptions : IPositioningOptions
    {
        /// <summary>
        /// Every member reads through this reference on each call, so it sees whatever sub-objects
        /// the group holds at that moment.
        /// </summary>
        private PositioningFunctionGroupBase functionGroup;


        //-------------------------------------------------------------------------------------------------------------

        public PositioningOptions(PositioningFunctionGroupBase functionGroup)
        {
            this.functionGroup = functionGroup;
        }

        //- Positioning --------------------------------------------------------------------------------------------------

        public IStageCenterX StageCenterX { get { return this.functionGroup.beamIndependentPositioning.stageCenterX; } }
        public IStageCenterY StageCenterY { get { return this.functionGroup.beamIndependentPositioning.stageCenterY; } }
        public IStageIsInTouchAlarm StageIsInTouchAlarm { get { return this.functionGroup.beamIndependentPositioning.StageIsInTouchAlarm; } }



        public IAutoZeroBeamShift AutoZeroBeamShift
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.AutoZeroBeamShift;
            }
        }

        /// <summary>
        /// This is always answered by beam-independent positioning, even when compustage
        /// positioning is in use.
        /// </summary>
        public bool IsRelinkZPosToFreeWorkingDistanceRecommended
        {
            get { return this.functionGroup.beamIndependentPositioning.IsRelinkZPosToFreeWorkingDistanceRecommended(); }
        }



        public bool IsZPosLinkedToFreeWorkingDistance
        {
            get
            {
                // The flag is read on each call, so the answer follows the current mode of the
                // function group.
                if (this.functionGroup.UseCompustagePositioning)
                    return this.functionGroup.compustagePositioning.IsLinked();
                else
                    return this.functionGroup.beamIndependentPositioning.IsZPosLinkedToFreeWorkingDistance();
            }
        }

        public void LinkZPosToFreeWorkingDistance()
        {
            if (this.functionGroup.UseCompustagePositioning)
                this.functionGroup.compustagePositioning.LinkZToWorkingDistance();
            else
            {
                this.functionGroup.beamIndependentPositioning.LinkZPosToFreeWorkingDistance();

                // The Sleeping.Sleep(0) call happens only on the beam-independent path, after the
                // link request.
                Sleeping.Sleep(0);
            }
        }

        public IMoveWithBeamShift MoveWithBeamShift { get { return this.functionGroup.beamIndependentPositioning.MoveWithBeamShift; } }
        public ISafeStageMoves SafeStageMoves { get { return this.functionGroup.beamIndependentPositioning.SafeStageMoves; } }

        /// <summary>
        /// Unlinking always goes to beam-independent positioning, even in compustage mode, unlike
        /// linking.
        /// </summary>
        public void UnlinkZPosToFreeWorkingDistance()
        {
            this.functionGroup.beamIndependentPositioning.UnlinkZPosToFreeWorkingDistance();
        }



        //- Axial Attributes ---------------------------------------------------------------------------------------------

        public ILockedAxes LockedAxes { get { return this.functionGroup.beamIndependentPositioning.lockedAxes; } }
        public INotHomedAxes NotHomedAxes { get { return this.functionGroup.beamIndependentPositioning.notHomedAxes; } }
        public IReadableAxes ReadableAxes { get { return this.functionGroup.beamIndependentPositioning.readableAxes; } }
        public IUnavailableAxes UnavailableAxes { get { return this.functionGroup.beamIndependentPositioning.unavailableAxes; } }
        public IWritableAxes WritableAxes { get { return this.functionGroup.beamIndependentPositioning.writableAxes; } }
        public ITiltMapEnabled TiltMapEnabled { get { return this.functionGroup.beamIndependentPositioning.tiltMapEnabled; } }
        public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled { get { return this.functionGroup.beamIndependentPositioning.zTiltSafetyMapEnabled; } }
        public IStageRestrictionLimits StageRestrictionLimits { get { return this.functionGroup.beamIndependentPositioning.StageRestrictionLimits; } }
        public IStageRecording StageRecording { get { return this.functionGroup.beamIndependentPositioning.StageRecording; } }
        public ITouchAlarmState TouchAlarmState { get { return this.functionGroup.beamIndependentPositioning.touchAlarmState; } }

        public void RefreshTiltMap()
        {
            // The tilt-map path is used only when the feature object exists and is available;
            // otherwise the fallback below runs.
            if (this.TiltMapEnabled != null && this.TiltMapEnabled.IsAvailable)
            {
                this.TiltMapEnabled.RefreshTiltMap();
            }
            else
            {
                // The fallback writes the coincidence working distance's actual value back as its
                // target; if that object is null, nothing happens.
                if (this.functionGroup.beamIndependentPositioning.coincidenceWD != null)
                    this.functionGroup.beamIndependentPositioning.coincidenceWD.TargetValue = this.functionGroup.beamIndependentPositioning.coincidenceWD.ActualValue;
            }
        }

        public bool CanRefreshTiltMap()
        {
            // Because && binds tighter than ||, this is true when the tilt map is usable or when
            // coincidenceWD exists. Those are the same two conditions under which RefreshTiltMap
            // does something.
            return this.TiltMapEnabled != null && this.TiltMapEnabled.IsAvailable ||
                   this.functionGroup.beamIndependentPositioning.coincidenceWD != null;
        }

        public void AcknowledgeTouchAlarm()
        {
            functionGroup.beamIndependentPositioning.AcknowledgeTouchAlarm();
        }
    }
}
