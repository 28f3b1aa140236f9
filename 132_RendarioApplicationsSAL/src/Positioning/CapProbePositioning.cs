/*
 * Exposes the cap probe's object model entries (moves-enabled flag, X/Y offsets, type ID,
 * close-WD-mode state and a move-to-train action) behind ICapProbePositioning. Tilt checks in
 * MoveToTrain and IsControllable read the specimen tilt through the IPosition given to the
 * constructor, which BeamPositioningBase supplies as itself. IsAvailable and the
 * ControllableChanged event both come from the move-to-train action. BeamPositioningBase drives
 * the class during a stage move: it reads and clears MovesEnabled before the move and restores it
 * afterwards, and in one cap probe case it calls MoveToTrain first.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Cap probe positioning through the object model.
    /// </summary>
    public class CapProbePositioning : ICapProbePositioning, IIsAvailable, IControllable
    {
		/// <summary>
		/// The minimum cap probe required stage tilt.
		/// </summary>
		private Angle capProbeRequiredStageTiltMinRange = new Angle(51.5, AngleUnit.Degree);

		/// <summary>
		/// The maximum cap probe required stage tilt.
		/// </summary>
		private Angle capProbeRequiredStageTiltMaxRange = new Angle(52.5, AngleUnit.Degree);

		#region Object Model Access

		/// <summary>
		/// This name is relative: the constructor appends it to the positioning object name it
		/// receives, while every other name below is a full path.
		/// </summary>
		private const string CapProbeMovesEnabledObjectModelName = "Options.PosCapProbeMovesEnabled";

		private const string CapProbeMoveToTrainObjectModelName = "Instrument.Options.CapProbe.MoveToTrain";

		private const string CapProbeCapProbeOffsetXObjectModelName = "Instrument.Options.CapProbe.CapProbeOffsetX";

		private const string CapProbeCapProbeOffsetYObjectModelName = "Instrument.Options.CapProbe.CapProbeOffsetY";

		private const string CapProbeCloseWDModeActivateObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.Activate";
		
		private const string CapProbeCloseWDModeDeactivateObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.Deactivate";

		private const string CapProbeCloseWDModeIsActiveObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.IsActive";

		private const string CapProbeTypeIDObjectModelName = "Instrument.Options.CapProbe.CapProbeTypeID";

		private readonly ICapProbeTypeID objectModelCapProbeTypeID;

		private readonly ObjectModelAction objectModelCapProbeActivateCloseWDMode;

		private readonly ObjectModelAction objectModelCapProbeDeactivateCloseWDMode;

		private readonly ICloseWDModeIsActive objectModelCapProbeCloseWDIsActive;

		private readonly ICapProbeMovesEnabled objectModelCapProbeMovesEnabled;

		private readonly ObjectModelAction objectModelCapProbeMoveToStage;

		/// <summary>
		/// Source of the current stage tilt; it is stored at construction and queried only when
		/// MoveToTrain or IsControllable runs.
		/// </summary>
		private readonly IPosition position;

		private readonly ICapProbeCapProbeOffsetX objectModelCapProbeCapProbeOffsetX;

		private readonly ICapProbeCapProbeOffsetY objectModelCapProbeCapProbeOffsetY;

		/// <summary>
		/// Property to get the maximum cap probe required stage tilt.
		/// </summary>
		/// <value>
		/// The cap probe required stage tilt MAX range.
		/// </value>
		public Angle CapProbeRequiredStageTiltMaxRange
		{
			get
			{
				return this.capProbeRequiredStageTiltMaxRange;
			}
		}

		/// <summary>
		/// Property to get the minimum cap probe required stage tilt.
		/// </summary>
		/// <value>
		/// The cap probe required stage tilt MIN range.
		/// </value>
		public Angle CapProbeRequiredStageTiltMinRange
		{
			get
			{
				return this.capProbeRequiredStageTiltMinRange;
			}
		}

		/// <summary>
		/// Moves the cap probe to the train position when the stage tilt is within the required range.
		/// </summary>
		public void MoveToTrain()
		{
			// The tilt is the AT component of the actual position in Specimen coordinates.
			Angle currentTiltAngle = position.GetPosition(PositioningCoordinateSystem.Specimen).AT;

			// Both bounds are exclusive here, so 52.0 degrees runs the action while exactly 51.5
			// or 52.5 throws, even though IsControllable accepts those two values.
			if (currentTiltAngle > capProbeRequiredStageTiltMinRange
				&& currentTiltAngle < capProbeRequiredStageTiltMaxRange)
			{
				objectModelCapProbeMoveToStage.Execute();
			}
			else
			{ 
				// The message gives both limits in degrees, e.g. "Stage tilt must be within 51.5
				// and 52.5 to run cap probe".
				throw new SALPositioningException("Stage tilt must be within " + capProbeRequiredStageTiltMinRange.GetValue(AngleUnit.Degree) + " and " +
					capProbeRequiredStageTiltMaxRange.GetValue(AngleUnit.Degree) + " to run cap probe");
			}
		}

		#endregion

		public CapProbePositioning(
			ISessionInformation sessionInfo, string positioningObjectModelObjectName, IPosition position)
		{
			// With the "Instrument.Positioning" name passed by BeamPositioningBase this yields
			// "Instrument.Positioning.Options.PosCapProbeMovesEnabled".
			string completeObjectModelName = string.Format("{0}.{1}", positioningObjectModelObjectName, CapProbeMovesEnabledObjectModelName);
			this.objectModelCapProbeMovesEnabled = SalLogger.Create<CapProbeMovesEnabled, ICapProbeMovesEnabled>(sessionInfo, completeObjectModelName);
			this.objectModelCapProbeMoveToStage = new ObjectModelAction(sessionInfo, CapProbeMoveToTrainObjectModelName);
			this.objectModelCapProbeCapProbeOffsetX = SalLogger.Create<CapProbeCapProbeOffsetX, ICapProbeCapProbeOffsetX>(sessionInfo, CapProbeCapProbeOffsetXObjectModelName);
			this.objectModelCapProbeCapProbeOffsetY = SalLogger.Create<CapProbeCapProbeOffsetY, ICapProbeCapProbeOffsetY>(sessionInfo, CapProbeCapProbeOffsetYObjectModelName);
			this.objectModelCapProbeTypeID = SalLogger.Create<CapProbeTypeID, ICapProbeTypeID>(sessionInfo, CapProbeTypeIDObjectModelName);
			this.objectModelCapProbeCloseWDIsActive = SalLogger.Create<CloseWDModeIsActive, ICloseWDModeIsActive>(sessionInfo, CapProbeCloseWDModeIsActiveObjectModeName);
			this.objectModelCapProbeActivateCloseWDMode = new ObjectModelAction(sessionInfo, CapProbeCloseWDModeActivateObjectModeName);
			this.objectModelCapProbeDeactivateCloseWDMode = new ObjectModelAction(sessionInfo, CapProbeCloseWDModeDeactivateObjectModeName);
			
			// The position must not be queried during construction, because BeamPositioningBase
			// passes itself before assigning its writableAxes field, which its GetPosition reads.
			this.position = position;
		}

		#region ICapProbePositioning Members
		/// <summary>
		/// BeamPositioningBase saves this value, sets it to false for the duration of a move and
		/// writes the saved value back in a finally block.
		/// </summary>
		public ICapProbeMovesEnabled MovesEnabled
		{
			get { return objectModelCapProbeMovesEnabled; }
		}

		public ICapProbeCapProbeOffsetX CapProbeOffsetX
		{
			get { return this.objectModelCapProbeCapProbeOffsetX; }
		}

		public ICapProbeCapProbeOffsetY CapProbeOffsetY
		{
			get { return this.objectModelCapProbeCapProbeOffsetY; }
		}

		#endregion

		#region IIsAvailable Members

		/// <summary>
		/// Availability follows the move-to-train action alone; offsets, type ID and the
		/// moves-enabled flag do not affect it.
		/// </summary>
		public bool IsAvailable
		{
			get { return this.objectModelCapProbeMoveToStage.IsAvailable; }
		}

		#endregion

		#region IControllable Members

		public bool IsControllable
		{
			get
			{
				Angle currentTiltAngle = position.GetPosition(PositioningCoordinateSystem.Specimen).AT;

				// A missing or NaN tilt gives false; unlike MoveToTrain, the range check here is
				// inclusive of 51.5 and 52.5 degrees.
				if (Quantity.IsNullOrNaN(currentTiltAngle)
					|| currentTiltAngle < capProbeRequiredStageTiltMinRange
					|| currentTiltAngle > capProbeRequiredStageTiltMaxRange)
				{
					return false;
				}

				// Within the tilt range, the result is whatever the server reports as startable
				// for the move-to-train action.
				return this.objectModelCapProbeMoveToStage.IsStartable;
			}
		}

		/// <summary>
		/// Handlers are attached to the action's IsStartableChanged, so a tilt change that alters
		/// IsControllable raises nothing through this event by itself.
		/// </summary>
		public event System.EventHandler<EventArgs<bool>> ControllableChanged
		{
			add { this.objectModelCapProbeMoveToStage.IsStartableChanged += value; }
			remove { this.objectModelCapProbeMoveToStage.IsStartableChanged -= value; }
		}

		#endregion

		#region ICapProbePositioning Members

		public ICapProbeTypeID CapProbeTypeID
		{
			get { return this.objectModelCapProbeTypeID; }
		}

		public ICloseWDModeIsActive CloseWDModeIsActive
		{
			get { return this.objectModelCapProbeCloseWDIsActive; }
		}

		#endregion
	}
}
