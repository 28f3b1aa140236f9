using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Options of the positioning function group, which control if specific machine capabilities
    /// should be used during the execution of a <see cref="IPositioning.SetPosition"/> command.
    /// </summary>
    public class PositioningOptions : IPositioningOptions
    {
        #region Constructor
        /// <summary>
        /// Create a new instance of <see cref="PositioningOptions"/> object.
        /// </summary>
        /// <param name="functionGroup">Positioning function group.</param>
        public PositioningOptions(PositioningFunctionGroupBase functionGroup)
        {
            this.functionGroup = functionGroup;
        }
        #endregion

        #region IPositioningOptions

        #region StageCenterX
        /// <summary>
        /// Gets the instance of <see cref="IStageCenterX"/> interface.
        /// </summary>
        public IStageCenterX StageCenterX
        {
            get
            {
                // Every axis and option accessor forwards to the beam-independent positioning part
                // of the function group, so the instance returned is whatever that part holds at
                // the time of the call, not a copy taken at construction.
                return this.functionGroup.beamIndependentPositioning.stageCenterX;
            }
        }
        #endregion

        #region StageCenterY
        /// <summary>
        /// Gets the instance of <see cref="IStageCenterY"/> interface.
        /// </summary>
        public IStageCenterY StageCenterY
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.stageCenterY;
            }
        }
        #endregion

        #region StageIsInTouchAlarm
        /// <summary>
        /// Gets the instance of <see cref="IStageIsInTouchAlarm"/> interface.
        /// </summary>
        public IStageIsInTouchAlarm StageIsInTouchAlarm
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.StageIsInTouchAlarm;
            }
        }
        #endregion

        #region AutoZeroBeamShift
        /// <summary>
        /// Gets the <see cref="IAutoZeroBeamShift"/> interface.
        /// </summary>
        public IAutoZeroBeamShift AutoZeroBeamShift
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.AutoZeroBeamShift;
            }
        }
        #endregion

        #region RelinkZPosToFreeWorkingDistanceRecommended
        /// <summary>
        /// Gets a value indicating if in current state it is recommended
        /// to restore Z position linking to free working distance i.e.
        /// execute <see cref="IPositioningOptions.LinkZPosToFreeWorkingDistance"/>.
        /// </summary>
        /// <value><c>true</c> if recommended; otherwise, <c>false</c>.</value>
        public bool IsRelinkZPosToFreeWorkingDistanceRecommended
        {
            get
            {
                return functionGroup.beamIndependentPositioning.IsRelinkZPosToFreeWorkingDistanceRecommended();
            }
        }
        #endregion

        #region IsZPosLinkedToFreeWorkingDistance
        /// <summary>
        /// Determines whether is Z moves are linked with free working distance or not.
        /// </summary>
        public bool IsZPosLinkedToFreeWorkingDistance
        {
            get
            {
                // Compustage systems keep their own Z link state, so the beam-independent state is
                // not consulted on them.
                if (functionGroup.UseCompustagePositioning)
                {
                    return functionGroup.compustagePositioning.IsLinked();
                }
                else
                {
                    return functionGroup.beamIndependentPositioning.IsZPosLinkedToFreeWorkingDistance();
                }
            }
        }
        #endregion

        #region LinkZPosToFreeWorkingDistance
        /// <summary>
        /// Executes link of Z axis to free working distance
        /// </summary>
        public void LinkZPosToFreeWorkingDistance()
        {
            // On Compustage systems the link is made through the Compustage positioning and the
            // method returns at once, without the pause below.
            if (functionGroup.UseCompustagePositioning)
            {
                functionGroup.compustagePositioning.LinkZToWorkingDistance();
                return;
            }
            functionGroup.beamIndependentPositioning.LinkZPosToFreeWorkingDistance();
            // Blocks the caller for 500 ms after linking on non-Compustage systems, so a caller
            // that reads positions right after this call does so after the pause.
            Sleeping.Sleep(500);
        }
        #endregion

        #region MoveWithBeamShift
        /// <summary>
        /// Gets an instance to <see cref="IMoveWithBeamShift"/> interface.
        /// </summary>    
        public IMoveWithBeamShift MoveWithBeamShift
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.MoveWithBeamShift;
            }
        }
        #endregion

        #region SafeStageMoves
		/// <summary>
		/// Gets an instance to <see cref="ISafeStageMoves"/> interface.
		/// </summary>
        public ISafeStageMoves SafeStageMoves
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.SafeStageMoves;
            }
        }
        #endregion

        #region UnlinkZPosToFreeWorkingDistance
        /// <summary>
        /// Executes removal of link between Z axis and free working distance
        /// </summary>
        public void UnlinkZPosToFreeWorkingDistance()
        {
			// Unlike linking and the linked-state query, this never checks
			// UseCompustagePositioning and always goes through the beam-independent positioning.
			functionGroup.beamIndependentPositioning.UnlinkZPosToFreeWorkingDistance();
        }
        #endregion

        #region LockedAxes
        /// <summary>
        /// Gets list of platform axis, which are currently locked.
        /// </summary>
        public ILockedAxes LockedAxes
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.lockedAxes;
            }
        }
        #endregion

        #region NotHomedAxes
        /// <summary>
        /// Gets list of platform axis, which are currently not homed.
        /// </summary>
        public INotHomedAxes NotHomedAxes
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.notHomedAxes;
            }
        }
        #endregion

        #region ReadableAxes
        /// <summary>
        /// Gets list of platform axis, which are currently readable i.e. their actual values
        /// could be read.
        /// </summary>
        public IReadableAxes ReadableAxes
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.readableAxes;
            }
        }
        #endregion

        #region UnavailableAxes
        /// <summary>
        /// Gets list of platform axis, which are currently unavailable.
        /// </summary>
        public IUnavailableAxes UnavailableAxes
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.unavailableAxes;
            }
        }
        #endregion

        #region WritableAxes
        /// <summary>
        /// Gets list of platform axis, which are currently writable i.e. their target values could be set.
        /// </summary>
        public IWritableAxes WritableAxes
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.writableAxes;
            }
        }
        #endregion

        #region TiltMapEnabled
        /// <summary>
        /// Gets the instance of the <see cref="ITiltMapEnabled"/> interface if the stage <strong>T</strong> axis is available, otherwise null.
        /// </summary>
        public ITiltMapEnabled TiltMapEnabled
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.tiltMapEnabled;
            }
        }
        #endregion

        #region ZTiltSafety
        /// <summary>
        /// Gets the instance of the <see cref="IZTiltSafetyMapEnabled"/> interface if the stage <strong>Z_TSM</strong> axis is available, otherwise null.
        /// </summary>
        public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.zTiltSafetyMapEnabled;
            }
        }
        #endregion

        #region StageRestrictionLimits
        /// <summary>
        /// Gets the <see cref="IStageRestrictionLimits"/> interface.
        /// </summary>
        public IStageRestrictionLimits StageRestrictionLimits
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.StageRestrictionLimits;
            }
        }
        #endregion

        #region StageRecording
		/// <summary>
        /// Gets an instance to <see cref="IStageRecording"/> interface.
		/// </summary>
		public IStageRecording StageRecording
		{
			get
			{
				return this.functionGroup.beamIndependentPositioning.StageRecording;
			}
		}
        #endregion

        #region TouchAlarmState
        /// <summary>
        /// Gets the <see cref="ITouchAlarmState"/> interface.
        /// </summary>
        public ITouchAlarmState TouchAlarmState
        {
            get
            {
                return this.functionGroup.beamIndependentPositioning.touchAlarmState;
            }
        }

        #endregion

        #region RefreshTiltMap
        /// <summary>
        /// Refreshes the tilt map through ITiltMapEnabled when it is available,
        /// otherwise the CoincidenceWD IWritableTargetValue is set to the value of CoincidenceWD IActualValue.
        /// </summary>
        public void RefreshTiltMap()
        {
            // TiltMapEnabled may be null when the T axis is absent, so the null test must come
            // before IsAvailable is read.
            if(TiltMapEnabled != null && TiltMapEnabled.IsAvailable)
            { 
                TiltMapEnabled.RefreshTiltMap();
            }
            else if (functionGroup.beamIndependentPositioning.coincidenceWD != null)
            {
                functionGroup.beamIndependentPositioning.coincidenceWD.TargetValue = functionGroup.beamIndependentPositioning.coincidenceWD.ActualValue;
            }
        }

        /// <summary>
        /// Determines whether tilt map is available by checking: ITiltMapEnabled or the availability of the writable target value Coincidence WD 
        /// </summary>
        public bool CanRefreshTiltMap()
        {
            // Must stay in step with RefreshTiltMap; true exactly when one of its two branches
            // would act, false when it would do nothing.
            return (TiltMapEnabled != null && TiltMapEnabled.IsAvailable) || functionGroup.beamIndependentPositioning.coincidenceWD != null;
        }
        #endregion

        #region AcknowledgeTouchAlarm
        /// <summary>
        /// Acknowledges the touch alarm.
        /// Removes the alarm condition.
        /// </summary>
        public void AcknowledgeTouchAlarm()
        {
            this.functionGroup.beamIndependentPositioning.AcknowledgeTouchAlarm();
        }
        #endregion

        #endregion

        #region Fields
        private PositioningFunctionGroupBase functionGroup;
        #endregion
    }
}
