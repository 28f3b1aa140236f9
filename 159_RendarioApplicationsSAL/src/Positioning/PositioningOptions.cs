using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    /// <inheritdoc />
    public class PositioningOptions: IPositioningOptions
    {
	    /// <summary>
	    /// Every option below reads through this group at call time, so a change to its positioning
	    /// objects is seen without rebuilding the options.
	    /// </summary>
	    readonly PositioningFunctionGroupBase functionGroup;

	    /// <summary>
	    /// Creates the options for the given function group.
	    /// </summary>
	    /// <param name="functionGroup"></param>
	    public PositioningOptions(PositioningFunctionGroupBase functionGroup)
	    {
		    this.functionGroup = functionGroup;
	    }

        /// <inheritdoc/>
        public IStageCenterX StageCenterX => functionGroup.beamIndependentPositioning.stageCenterX;
		/// <inheritdoc/>
		public IStageCenterY StageCenterY => functionGroup.beamIndependentPositioning.stageCenterY;
        /// <inheritdoc/>
        public IStageIsInTouchAlarm StageIsInTouchAlarm => functionGroup.beamIndependentPositioning.StageIsInTouchAlarm;
        /// <inheritdoc/>
        public IAutoZeroBeamShift AutoZeroBeamShift => functionGroup.beamIndependentPositioning.AutoZeroBeamShift;
        /// <inheritdoc/>
        public bool IsRelinkZPosToFreeWorkingDistanceRecommended => functionGroup.beamIndependentPositioning.IsRelinkZPosToFreeWorkingDistanceRecommended();
        /// <inheritdoc/>
        public bool IsZPosLinkedToFreeWorkingDistance
        {
	        get
	        {
		        // When compustage positioning is in use, the link state comes from the compustage
		        // object and the beam independent link state is not read at all.
		        if (functionGroup.UseCompustagePositioning )
		        {
					// this is a bit leaky, but odd but there is no SAL interface for ZPosLinkedToFreeWorkingDistance
			        return functionGroup.compustagePositioning.IsLinked();
		        }

		        return functionGroup.beamIndependentPositioning.IsZPosLinkedToFreeWorkingDistance();
	        }
        }

	    /// <inheritdoc/>
	    public void LinkZPosToFreeWorkingDistance()
	    {
		    // The compustage branch returns early, so the beam independent link call and the sleep
		    // below run only without compustage.
		    if (functionGroup.UseCompustagePositioning )
		    {
					// this is a bit leaky, but odd but there is no SAL interface for ZPosLinkedToFreeWorkingDistance
			        functionGroup.compustagePositioning.LinkZToWorkingDistance();
			        return;
		    }

		    functionGroup.beamIndependentPositioning.LinkZPosToFreeWorkingDistance();
		    // Sleep(0) gives up the rest of this thread's time slice after the link request;
		    // removing it changes timing only, not the result.
		    Sleeping.Sleep(0);
	    }

	    /// <inheritdoc/>
        public IMoveWithBeamShift MoveWithBeamShift => functionGroup.beamIndependentPositioning.MoveWithBeamShift;
        /// <inheritdoc/>
        public ISafeStageMoves SafeStageMoves => functionGroup.beamIndependentPositioning.SafeStageMoves;

	    /// <inheritdoc/>
	    public void UnlinkZPosToFreeWorkingDistance()
	    {
		    // Unlinking always goes to beam independent positioning, even when linking went to
		    // compustage above.
		    functionGroup.beamIndependentPositioning.UnlinkZPosToFreeWorkingDistance();
        }

        /// <inheritdoc/>
        public ILockedAxes LockedAxes => functionGroup.beamIndependentPositioning.lockedAxes;
        /// <inheritdoc/>
        public INotHomedAxes NotHomedAxes => functionGroup.beamIndependentPositioning.notHomedAxes;
        /// <inheritdoc/>
        public IReadableAxes ReadableAxes => functionGroup.beamIndependentPositioning.readableAxes;
        /// <inheritdoc/>
        public IUnavailableAxes UnavailableAxes => functionGroup.beamIndependentPositioning.unavailableAxes;
        /// <inheritdoc/>
        public IWritableAxes WritableAxes => functionGroup.beamIndependentPositioning.writableAxes;
        /// <inheritdoc/>
        public ITiltMapEnabled TiltMapEnabled => functionGroup.beamIndependentPositioning.tiltMapEnabled;
        /// <inheritdoc/>
        public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled => functionGroup.beamIndependentPositioning.zTiltSafetyMapEnabled;
        /// <inheritdoc/>
        public IStageRestrictionLimits StageRestrictionLimits => functionGroup.beamIndependentPositioning.StageRestrictionLimits;
        /// <inheritdoc/>
        public IStageRecording StageRecording => functionGroup.beamIndependentPositioning.StageRecording;
        /// <inheritdoc/>
        public ITouchAlarmState TouchAlarmState => functionGroup.beamIndependentPositioning.touchAlarmState;

	    /// <summary>
	    /// Refresh the tilt map.
	    /// Implemented by turning off and on the tilt map enabling or by adjusting the coincidence working distance.
	    /// </summary>
	    public void RefreshTiltMap()
	    {
		    // Toggling the tilt map is preferred; the working distance path is used only when the
		    // tilt map option is missing or not available.
		    if (TiltMapEnabled != null && TiltMapEnabled.IsAvailable )
		    {
		        TiltMapEnabled.RefreshTiltMap();
		        return;
		    }

		    // Writing the current coincidence working distance back as the target is the fallback
		    // refresh; with neither option present the call does nothing.
		    var coincidenceWD = functionGroup.beamIndependentPositioning.coincidenceWD;
            if (coincidenceWD != null)
            {
                coincidenceWD.TargetValue = coincidenceWD.ActualValue;
            }
	    }

	    /// <summary>
	    /// Check if it is meaningful to call RefreshTiltMap().
	    /// </summary>
	    /// <returns></returns>
	    public bool CanRefreshTiltMap()
	    {
		    // Must stay in step with RefreshTiltMap: true exactly when one of its two paths would
		    // act.
		    return TiltMapEnabled != null && TiltMapEnabled.IsAvailable || 
		           (functionGroup.beamIndependentPositioning.coincidenceWD != null);
	    }
	    /// <inheritdoc/>
	    public void AcknowledgeTouchAlarm()
	    {
		    functionGroup.beamIndependentPositioning.AcknowledgeTouchAlarm();
	    }
    }
}
