/*
 * Sends stage moves and position queries for one beam to the instrument server through the
 * IDBBeamPositioning object behind OMObject. The helper classes translate client positions and
 * coordinate systems into server form and back. A writable-axes parameter decides whether a move
 * may set tilt and is handed along when reading positions back. A cap probe helper is given this
 * object as its position source. Around a move the helper is either switched off or asked to train
 * afterwards, and the finally block restores its enabled setting even when the move fails.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    internal abstract class BeamPositioningBase : ObjectModelObject, IPosition
    {
        // SAL ObjectModel names
        protected const string PositioningObjectModelName           = "Instrument.Positioning";
        private const string StageAxesWriteableObjectModelName = "Options.StageAxesWriteable";
        
        private readonly ICapProbePositioning capProbePositioning;
        private IWritableAxes writableAxes;

        public BeamPositioningBase(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // Created under "Instrument.Positioning" with this object passed in, so the cap
            // probe's tilt checks read the stage position back through GetPosition here.
            this.capProbePositioning = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName,
                this);

            // Resolves to "Instrument.Positioning.Options.StageAxesWriteable".
            string fullyQualifiedName = $"{PositioningObjectModelName}.{StageAxesWriteableObjectModelName}";
            this.writableAxes = new StageAxesParameter(sessionInfo, fullyQualifiedName);

        }

        /// <summary>
        /// Returns the axes the server reports for the finished move, mapped to a StageAxisMask.
        /// The last argument only has an effect when a cap probe is available.
        /// </summary>
        public StageAxisMask MoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode,
            PositioningRangeAdjustmentMode rangeAdjustmentMode, bool capProbePosMoveWithCapprobe = false)
        {
            // Holds the cap probe's enabled setting from before the move so the finally block can
            // put it back. It stays false when that setting is never read.
            var cpChangedValue = false;

            // beam position may not set stage tilt
            if (!(writableAxes.ActualValue).HasFlag(StageAxisMask.AtBit))
                position.AT = null;


            // The tilt check above runs first, so when the tilt bit is not writable the position
            // is converted with AT already null.
            Rendario.XT.Instrument.gen.Position serverPosition = PositionHelper.GetServerPosition(position);
            serverPosition.enSystem = CoordinateSystemHelper.GetServerCoordinateSystem(coordinateSystem);

            int moveFlags = 0x0005; // define default flags: enPosMoveAtomic + (disable move for Z while xy is moving)
            if (positioningMoveMode == PositioningMoveMode.MoveOnly)
            {
                moveFlags |= (int)enMoveFlags.enPosMoveNoSettle;    // no settle
            }

            // With MoveOnly and FixedRange both chosen, the default flags gain both the no-settle
            // bit and the fixed-range bit.
            if (rangeAdjustmentMode == PositioningRangeAdjustmentMode.FixedRange)
            {
                moveFlags |= (int)enMoveFlags.enPosMoveFixedRange;  // use fixed stage range
            }

            Rendario.XT.Instrument.gen.Position movedToPosition;
            float reachedTolerance;
            int stageAxes;

            if (capProbePositioning.IsAvailable)
            {
                if (capProbePosMoveWithCapprobe)
                {
                    // check if given flag 
                    if(Enum.TryParse("enPosMoveWithCapprobe", true, out enMoveFlags capprobeFlag))
                    {

                        moveFlags |= (int)capprobeFlag;
                    }
                    else if(capProbePositioning.MovesEnabled.IsAvailable)
                    {
                        cpChangedValue = capProbePositioning.MovesEnabled.ActualValue;
                        capProbePositioning.MovesEnabled.ActualValue = false;

                    }

                }
                else
                {
                    // Without the cap probe request, cap probe moves are turned off for the
                    // duration of the move whenever that setting exists.
                    if(capProbePositioning.MovesEnabled.IsAvailable)
                    {
                        cpChangedValue = capProbePositioning.MovesEnabled.ActualValue;
                        capProbePositioning.MovesEnabled.ActualValue = false;

                    }
                }
            }

            // xt server will move also the stage to the capprobe position
            try
            {
            ((IDBBeamPositioning)OMObject).Move(
                  ref serverPosition
                , moveFlags
                , out movedToPosition
                , out reachedTolerance
                , out stageAxes);
            }
            finally
            {

            // Runs even when Move throws. It only restores in the cases that switched the setting
            // off above; when the enum flag exists, nothing was changed, so nothing is restored.
            if (capProbePositioning.IsAvailable && capProbePositioning.MovesEnabled.IsAvailable)
            {
                // When the flag is absent, MoveToTrain runs before the restore. If the tilt is
                // outside its window it throws, which skips the restore and replaces any exception
                // from Move.
                if (capProbePosMoveWithCapprobe)
                {
                    // move the capprobe only if the flag was not found
                    if (!Enum.TryParse("enPosMoveWithCapprobe", true, out enMoveFlags movementCapProbeFlag))
                    {
                        // move the capprobe to the home position
                        capProbePositioning.MoveToTrain();

                        // reset if the value was before the move
                        capProbePositioning.MovesEnabled.ActualValue = cpChangedValue;

                    }
                }
                else
                {
                    // set again the actual value
                    capProbePositioning.MovesEnabled.ActualValue = cpChangedValue;
                }
            }
            }


            // stageAxes is filled by the server call; reaching this line means Move returned
            // normally.
            return StageAxisHelper.GetAxisMask(stageAxes);
        }

        public Position GetPosition(PositioningCoordinateSystem coordinateSystem)
        {
            enCoordinateSystemType serverCoordinateSystem = CoordinateSystemHelper.GetServerCoordinateSystem(coordinateSystem);

            Rendario.XT.Instrument.gen.Position position;
            ((IDBBeamPositioning)OMObject).GetPosition(enPositionType.enPositionTypeActual, serverCoordinateSystem, out position);

            // The current writable-axes mask is handed to the conversion together with the
            // server's actual position.
            return PositionHelper.GetPosition(position, writableAxes.ActualValue);
        }

        public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            try
            {
                // An unmapped system throws here and is caught below, so it counts as unsupported.
                enCoordinateSystemType serverCoordinateSystem = CoordinateSystemHelper.GetServerCoordinateSystem(cs);

                Rendario.XT.Instrument.gen.Position position;
                ((IDBBeamPositioning)OMObject).GetPosition(enPositionType.enPositionTypeActual, serverCoordinateSystem, out position);

                // The system counts as supported only when the server answers in the same system
                // it was asked for. Any exception, from the helper or from the server call, yields
                // false.
                return position.enSystem == serverCoordinateSystem;
            }
            catch
            {
                return false;
            }
        }
    }

}
