/*
 * Acts as a facade over a PositioningFunctionGroupBase, exposing positioning settings and
 * axis-state objects. Almost every member forwards to the group's beamIndependentPositioning part,
 * read again on each access rather than cached. Linking Z to the free working distance is the
 * exception: the group's UseCompustagePositioning flag chooses between compustagePositioning and
 * beamIndependentPositioning for both the link and the linked check, while unlinking and the
 * relink recommendation always use the beam-independent part. Refreshing the tilt map falls back
 * from the tilt map parameter to re-applying the coincidence working distance.
 */
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    public class PositioningOptions : IPositioningOptions
    {
        /// <summary>
        /// Not checked for null in the constructor, so a null group only fails at the first member
        /// access.
        /// </summary>
        private PositioningFunctionGroupBase functionGroup;

        public PositioningOptions( PositioningFunctionGroupBase functionGroup )
        {
            this.functionGroup = functionGroup;
        }

        public IStageCenterX StageCenterX
        {
            get
            {
                return functionGroup.beamIndependentPositioning.stageCenterX;
            }
        }

        public IStageCenterY StageCenterY
        {
            get
            {
                return functionGroup.beamIndependentPositioning.stageCenterY;
            }
        }

        public IStageIsInTouchAlarm StageIsInTouchAlarm
        {
            get
            {
                return functionGroup.beamIndependentPositioning.StageIsInTouchAlarm;
            }
        }

        public IAutoZeroBeamShift AutoZeroBeamShift
        {
            get
            {
                return functionGroup.beamIndependentPositioning.AutoZeroBeamShift;
            }
        }

        public bool IsRelinkZPosToFreeWorkingDistanceRecommended
        {
            get
            {
                // Always asks the beam-independent part, whatever UseCompustagePositioning says.
                return functionGroup.beamIndependentPositioning.IsRelinkZPosToFreeWorkingDistanceRecommended();
            }
        }

        public bool IsZPosLinkedToFreeWorkingDistance
        {
            get
            {
                // Uses the same flag as LinkZPosToFreeWorkingDistance, so reading the state after
                // linking asks the part that did the link.
                if( functionGroup.UseCompustagePositioning )
                {
                    return functionGroup.compustagePositioning.IsLinked();
                }
                else
                {
                    return functionGroup.beamIndependentPositioning.IsZPosLinkedToFreeWorkingDistance();
                }
            }
        }

        public void LinkZPosToFreeWorkingDistance()
        {
            if( functionGroup.UseCompustagePositioning )
            {
                functionGroup.compustagePositioning.LinkZToWorkingDistance();
            }
            else
            {
                functionGroup.beamIndependentPositioning.LinkZPosToFreeWorkingDistance();
                // Only the beam-independent path pauses with Sleeping.Sleep(500) after linking;
                // the compustage path returns straight away.
                Sleeping.Sleep( 500 );
            }
        }

        public IMoveWithBeamShift MoveWithBeamShift
        {
            get
            {
                return functionGroup.beamIndependentPositioning.MoveWithBeamShift;
            }
        }

        public ISafeStageMoves SafeStageMoves
        {
            get
            {
                return functionGroup.beamIndependentPositioning.SafeStageMoves;
            }
        }

        /// <summary>
        /// Unlike linking, unlinking ignores UseCompustagePositioning and always calls the
        /// beam-independent part.
        /// </summary>
        public void UnlinkZPosToFreeWorkingDistance()
        {
            functionGroup.beamIndependentPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        public ILockedAxes LockedAxes
        {
            get
            {
                return functionGroup.beamIndependentPositioning.lockedAxes;
            }
        }

        public INotHomedAxes NotHomedAxes
        {
            get
            {
                return functionGroup.beamIndependentPositioning.notHomedAxes;
            }
        }

        public IReadableAxes ReadableAxes
        {
            get
            {
                return functionGroup.beamIndependentPositioning.readableAxes;
            }
        }

        public IUnavailableAxes UnavailableAxes
        {
            get
            {
                return functionGroup.beamIndependentPositioning.unavailableAxes;
            }
        }

        public IWritableAxes WritableAxes
        {
            get
            {
                return functionGroup.beamIndependentPositioning.writableAxes;
            }
        }

        public ITiltMapEnabled TiltMapEnabled
        {
            get
            {
                return functionGroup.beamIndependentPositioning.tiltMapEnabled;
            }
        }

        public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled
        {
            get
            {
                return functionGroup.beamIndependentPositioning.zTiltSafetyMapEnabled;
            }
        }

        public IStageRestrictionLimits StageRestrictionLimits
        {
            get
            {
                return functionGroup.beamIndependentPositioning.StageRestrictionLimits;
            }
        }

        public IStageRecording StageRecording
        {
            get
            {
                return functionGroup.beamIndependentPositioning.StageRecording;
            }
        }

        public ITouchAlarmState TouchAlarmState
        {
            get { return functionGroup.beamIndependentPositioning.touchAlarmState; }
        }

        public void RefreshTiltMap()
        {
            // Preferred path: when the tilt map parameter exists and is available, toggle it
            // through RefreshTiltMap; TiltMapEnabled is re-read through the property for each
            // check.
            if( TiltMapEnabled != null && TiltMapEnabled.IsAvailable )
            {
                TiltMapEnabled.RefreshTiltMap();
            }
            else if( functionGroup.beamIndependentPositioning.coincidenceWD != null )
            {
                functionGroup.beamIndependentPositioning.coincidenceWD.TargetValue = functionGroup.beamIndependentPositioning.coincidenceWD.ActualValue;
            }
        }

        public bool CanRefreshTiltMap()
        {
            // Mirrors the branch conditions of RefreshTiltMap, so true means RefreshTiltMap takes
            // one of its two paths rather than doing nothing.
            return ( TiltMapEnabled != null && TiltMapEnabled.IsAvailable ) || functionGroup.beamIndependentPositioning.coincidenceWD != null;
        }

        public void AcknowledgeTouchAlarm()
        {
            functionGroup.beamIndependentPositioning.AcknowledgeTouchAlarm();
        }
    }
}
