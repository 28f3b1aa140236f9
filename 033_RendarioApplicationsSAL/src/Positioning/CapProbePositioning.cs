/*
 * Groups the cap probe's object-model entries: the moves-enabled option, the move-to-train action,
 * the X and Y offsets, the type ID and the close-WD-mode state. Availability comes from the
 * move-to-train action. Controllability also needs the current stage tilt, read through the
 * IPosition given at construction, to lie within a fixed window of 51.5 to 52.5 degrees.
 * MoveToTrain runs the action only inside that window and throws SALPositioningException outside
 * it. ControllableChanged passes handlers straight to the action's startable-change event.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Positioning
{
    public class CapProbePositioning : ICapProbePositioning
    {
        private const string CapProbeMovesEnabledObjectModelName = "Options.PosCapProbeMovesEnabled";
        /// <summary>
        /// These names are absolute, unlike the moves-enabled option, which is put under the
        /// positioning object name passed in.
        /// </summary>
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
        private readonly IPosition position;
        /// <summary>
        /// Tilt window in degrees shared by IsControllable and MoveToTrain; neither field is
        /// changed after construction.
        /// </summary>
        private Angle capProbeRequiredStageTiltMinRange = new Angle(51.5, AngleUnit.Degree);
        private Angle capProbeRequiredStageTiltMaxRange = new Angle(52.5, AngleUnit.Degree);
        private readonly ICapProbeCapProbeOffsetX objectModelCapProbeCapProbeOffsetX;
        private readonly ICapProbeCapProbeOffsetY objectModelCapProbeCapProbeOffsetY;

        public CapProbePositioning(ISessionInformation sessionInfo, 
            string positioningObjectModelObjectName, 
            IPosition position)
        {
            // With the prefix used by BeamPositioningBase this becomes
            // "Instrument.Positioning.Options.PosCapProbeMovesEnabled".
            string name = string.Format("{0}.{1}", positioningObjectModelObjectName, CapProbeMovesEnabledObjectModelName);
            this.objectModelCapProbeMovesEnabled = SalLogger.Create<CapProbeMovesEnabled, ICapProbeMovesEnabled>(sessionInfo, name);
            
            this.objectModelCapProbeMoveToStage = new ObjectModelAction(sessionInfo, CapProbeMoveToTrainObjectModelName);
            this.objectModelCapProbeCapProbeOffsetX = SalLogger.Create<CapProbeCapProbeOffsetX, ICapProbeCapProbeOffsetX>(sessionInfo, CapProbeCapProbeOffsetXObjectModelName);
            this.objectModelCapProbeCapProbeOffsetY = SalLogger.Create<CapProbeCapProbeOffsetY, ICapProbeCapProbeOffsetY>(sessionInfo, CapProbeCapProbeOffsetYObjectModelName);

            this.objectModelCapProbeTypeID = SalLogger.Create<CapProbeTypeID, ICapProbeTypeID>(sessionInfo, CapProbeTypeIDObjectModelName);

            this.objectModelCapProbeCloseWDIsActive = SalLogger.Create<CloseWDModeIsActive, ICloseWDModeIsActive>(sessionInfo, CapProbeCloseWDModeIsActiveObjectModeName);
            this.objectModelCapProbeActivateCloseWDMode = new ObjectModelAction(sessionInfo, CapProbeCloseWDModeActivateObjectModeName);
            this.objectModelCapProbeDeactivateCloseWDMode = new ObjectModelAction(sessionInfo, CapProbeCloseWDModeDeactivateObjectModeName);

            // Used only to read the stage tilt; when created by BeamPositioningBase it is that
            // owning object.
            this.position = position;
        }

        public ICapProbeMovesEnabled MovesEnabled
        {
            get { return this.objectModelCapProbeMovesEnabled; }
        }

        public Angle CapProbeRequiredStageTiltMaxRange
        {
            get { return this.capProbeRequiredStageTiltMaxRange; }
        }

        public Angle CapProbeRequiredStageTiltMinRange
        {
            get { return this.capProbeRequiredStageTiltMinRange; }
        }

        public ICapProbeCapProbeOffsetX CapProbeOffsetX
        {
            get { return this.objectModelCapProbeCapProbeOffsetX; }
        }

        public ICapProbeCapProbeOffsetY CapProbeOffsetY
        {
            get { return this.objectModelCapProbeCapProbeOffsetY; }
        }

        /// <summary>
        /// Availability depends on the move-to-train action alone, not on the tilt.
        /// </summary>
        public bool IsAvailable
        {
            get { return this.objectModelCapProbeMoveToStage.IsAvailable; }
        }

        public bool IsControllable
        {
            get
            {
                // The tilt is read fresh in Stage coordinates on every access.
                Angle currentStageTilt = position.GetPosition(PositioningCoordinateSystem.Stage).AT;

                // Bounds here are inclusive: 51.5° or 52.5° passes, while 53°, a null or NaN tilt
                // returns false. Inside the window the result is whether the action can start.
                if (Quantity.IsNullOrNaN(currentStageTilt) ||
                    currentStageTilt < capProbeRequiredStageTiltMinRange ||
                    currentStageTilt > capProbeRequiredStageTiltMaxRange)
                {
                    return false;
                }

                return this.objectModelCapProbeMoveToStage.IsStartable;
            }
        }

        public ICapProbeTypeID CapProbeTypeID
        {
            get { return this.objectModelCapProbeTypeID; }
        }

        public ICloseWDModeIsActive CloseWDModeIsActive
        {
            get { return this.objectModelCapProbeCloseWDIsActive; }
        }

        public void MoveToTrain()
        {
            Angle currentStageTilt = position.GetPosition(PositioningCoordinateSystem.Stage).AT;
            // Bounds here are strict: a tilt of 52.0° runs the action, and 51.5° or 52.5° throws.
            if (currentStageTilt > capProbeRequiredStageTiltMinRange && currentStageTilt < capProbeRequiredStageTiltMaxRange)
            {
                this.objectModelCapProbeMoveToStage.Execute();
            }
            else
            {
                // The message gives both bounds as plain degree values.
                throw new SALPositioningException(
                    String.Format("Stage tilt must be within {0} and {1} to run cap probe", capProbeRequiredStageTiltMinRange.GetValue(AngleUnit.Degree), capProbeRequiredStageTiltMaxRange.GetValue(AngleUnit.Degree)));
            }
        }

        public void ActivateCloseWDMode()
        {
            throw new NotImplementedException();
        }

        public void DeactivateCloseWDMode()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handlers are attached to and detached from the action's IsStartableChanged event
        /// directly, so they get its boolean event arguments.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add { this.objectModelCapProbeMoveToStage.IsStartableChanged += value; }
            remove { this.objectModelCapProbeMoveToStage.IsStartableChanged -= value; }
        }
    }
}
