/*
 * Wraps the cap probe's object model entries: a moves-enabled setting, X and Y offsets, a type ID,
 * a close-WD-mode state and a move-to-train action. Availability follows that action.
 * Controllability and MoveToTrain also need the stage tilt, read through the IPosition passed in
 * using the RawUser system, to lie in a window of 51.5 to 52.5 degrees. Only the moves-enabled
 * name is built from the caller's base name; every other name is absolute. The close-WD-mode
 * activate and deactivate methods throw instead of executing their actions.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Quantities.Builder;

namespace Rendario.Applications.SAL.Positioning
{
    public class CapProbePositioning : ICapProbePositioning
    {
        // SAL ObjectModel names
        // the base name of these object model names is passed in the constructor
        private const string CapProbeMovesEnabledObjectModelName    = "Options.PosCapProbeMovesEnabled";

        // convert to absolute object model names
        private const string CapProbeMoveToTrainObjectModelName     = "Instrument.Options.CapProbe.MoveToTrain";
        private const string CapProbeCapProbeOffsetXObjectModelName = "Instrument.Options.CapProbe.CapProbeOffsetX";
        private const string CapProbeCapProbeOffsetYObjectModelName = "Instrument.Options.CapProbe.CapProbeOffsetY";
        private const string CapProbeCloseWDModeActivateObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.Activate";
        private const string CapProbeCloseWDModeDeactivateObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.Deactivate";
        private const string CapProbeCloseWDModeIsActiveObjectModeName = "Instrument.Options.CapProbe.CloseWDMode.IsActive";
        private const string CapProbeTypeIDObjectModelName          = "Instrument.Options.CapProbe.CapProbeTypeID";

        private readonly ICapProbeTypeID objectModelCapProbeTypeID;

        // SAL ObjectModel Actions
        private readonly ObjectModelAction objectModelCapProbeActivateCloseWDMode;
        private readonly ObjectModelAction objectModelCapProbeDeactivateCloseWDMode;
        private readonly ICloseWDModeIsActive objectModelCapProbeCloseWDIsActive;

        private readonly ICapProbeMovesEnabled       objectModelCapProbeMovesEnabled;
        private readonly ObjectModelAction           objectModelCapProbeMoveToStage;

        private readonly IPosition position;
        private readonly ICapProbeCapProbeOffsetX    objectModelCapProbeCapProbeOffsetX;
        private readonly ICapProbeCapProbeOffsetY    objectModelCapProbeCapProbeOffsetY;
        /// <summary>
        /// Lower end of the tilt window. IsControllable accepts values equal to either end, while
        /// MoveToTrain requires a tilt strictly inside.
        /// </summary>
        private Angle capProbeRequiredStageTiltMinRange = new Angle(51.5, AngleUnit.Degree);
        private Angle capProbeRequiredStageTiltMaxRange = new Angle(52.5, AngleUnit.Degree);
        public Angle CapProbeRequiredStageTiltMaxRange => this.capProbeRequiredStageTiltMaxRange;

        public Angle CapProbeRequiredStageTiltMinRange=> this.capProbeRequiredStageTiltMinRange;


        /// <summary>
        /// positioningObjectModelObjectName prefixes only the moves-enabled setting. For example,
        /// "Instrument.Positioning" gives "Instrument.Positioning.Options.PosCapProbeMovesEnabled".
        /// position supplies the stage tilt for every range check.
        /// </summary>
        public CapProbePositioning(ISessionInformation sessionInfo, string positioningObjectModelObjectName, IPosition position)
        {
            // change the positioning object model name
            var capProbeMovesEnabledObjectModelName =
                $"{positioningObjectModelObjectName}.{CapProbeMovesEnabledObjectModelName}";


            // object models
            objectModelCapProbeMovesEnabled = SalLogger.Create<CapProbeMovesEnabled, ICapProbeMovesEnabled>(sessionInfo,
                capProbeMovesEnabledObjectModelName);
            // This action backs IsAvailable, IsControllable, MoveToTrain and the
            // ControllableChanged event.
            objectModelCapProbeMoveToStage = new ObjectModelAction(sessionInfo, CapProbeMoveToTrainObjectModelName);
            objectModelCapProbeCapProbeOffsetX = SalLogger.Create<CapProbeCapProbeOffsetX, ICapProbeCapProbeOffsetX>(
                sessionInfo, CapProbeCapProbeOffsetXObjectModelName);
            objectModelCapProbeCapProbeOffsetY = SalLogger.Create<CapProbeCapProbeOffsetY, ICapProbeCapProbeOffsetY>(
                sessionInfo, CapProbeCapProbeOffsetYObjectModelName);

            objectModelCapProbeTypeID = SalLogger.Create<CapProbeTypeID, ICapProbeTypeID>(sessionInfo, CapProbeTypeIDObjectModelName);

            objectModelCapProbeCloseWDIsActive = SalLogger.Create<CloseWDModeIsActive, ICloseWDModeIsActive>(sessionInfo, CapProbeCloseWDModeIsActiveObjectModeName);
            objectModelCapProbeActivateCloseWDMode = new ObjectModelAction(sessionInfo, CapProbeCloseWDModeActivateObjectModeName);
            objectModelCapProbeDeactivateCloseWDMode = new ObjectModelAction(sessionInfo, CapProbeCloseWDModeDeactivateObjectModeName);

            // No constructor step reads the position, so tilt is queried only later, on demand.
            this.position = position;

        }

        /// <summary>
        /// Gets the Cap probe moves enabled property.
        /// </summary>
        /// <value>
        /// The Cap probe moves enabled property.
        /// </value>
        public ICapProbeMovesEnabled MovesEnabled => objectModelCapProbeMovesEnabled;

        /// <summary>
        /// Gets the Cap Probe camera offset X.
        /// </summary>
        /// <value>
        /// The Cap Probe camera offset X.
        /// </value>
        public ICapProbeCapProbeOffsetX CapProbeOffsetX => objectModelCapProbeCapProbeOffsetX;

        /// <summary>
        /// Gets the Cap Probe camera offset Y.
        /// </summary>
        /// <value>
        /// The Cap Probe camera offset Y.
        /// </value>
        public ICapProbeCapProbeOffsetY CapProbeOffsetY => objectModelCapProbeCapProbeOffsetY;

        /// <summary>
        /// Depends on the move-to-train action alone, not on the moves-enabled setting;
        /// BeamPositioningBase checks that setting separately.
        /// </summary>
        public bool IsAvailable => objectModelCapProbeMoveToStage.IsAvailable;

        public bool IsControllable
        {
            get
            {
                // Every read of this property queries the current position anew.
                var tiltAngle = this.position.GetPosition(PositioningCoordinateSystem.RawUser).AT;
                // False for a null or NaN tilt, or one strictly outside the window. A tilt of
                // exactly 51.5 or 52.5 passes here, and then the action's IsStartable decides.
                if (Quantity.IsNullOrNaN(tiltAngle) || tiltAngle < this.capProbeRequiredStageTiltMinRange ||
                    tiltAngle > this.capProbeRequiredStageTiltMaxRange)
                {
                    return false;
                }

                return objectModelCapProbeMoveToStage.IsStartable;
            }
        }

        /// <summary>
        /// Moves the Cap Probe to train.
        /// </summary>
        public void MoveToTrain()
        {
            var tiltAngle = position.GetPosition(PositioningCoordinateSystem.RawUser).AT;
            // Both bounds are strict here. A tilt of 52.0 degrees executes the action, while 51.5,
            // 52.5 or 53 throw a SALPositioningException that states the window in degrees.
            if(tiltAngle > capProbeRequiredStageTiltMinRange && tiltAngle < capProbeRequiredStageTiltMaxRange)
                objectModelCapProbeMoveToStage.Execute();
            else
                throw new SALPositioningException($"Stage tilt must be within {capProbeRequiredStageTiltMinRange.GetValue(AngleUnit.Degree)} and {capProbeRequiredStageTiltMaxRange.GetValue(AngleUnit.Degree)} to run cap probe");
        }

        public ICapProbeTypeID CapProbeTypeID => this.objectModelCapProbeTypeID;

        public void ActivateCloseWDMode()
        {
            // Throws NotSupportedException on every call; the activate action created in the
            // constructor is not executed here.
            throw new NotSupportedException();
        }

        public void DeactivateCloseWDMode()
        {
            // Likewise throws on every call without executing the deactivate action.
            throw new NotSupportedException();
        }

        public ICloseWDModeIsActive CloseWDModeIsActive => this.objectModelCapProbeCloseWDIsActive;


        /// <summary>
        /// Subscribers attach directly to the move-to-train action's IsStartableChanged, so the
        /// tilt check in IsControllable plays no part in when the event is raised.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add => objectModelCapProbeMoveToStage.IsStartableChanged += value;
            remove => objectModelCapProbeMoveToStage.IsStartableChanged -= value;
        }
    }
}
