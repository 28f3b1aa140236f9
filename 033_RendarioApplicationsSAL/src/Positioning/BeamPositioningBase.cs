/*
 * Moves the beam-positioning stage through the server object and reads its actual position,
 * translating between the application's Position and coordinate-system types and the server's. The
 * writable-axes option is consulted on both paths. MoveToPosition leaves out the tilt coordinate
 * when beta tilt is not writable, and the mask is passed along when a read position is converted.
 * A cap probe helper built from the same object is set up around each move and restored in a
 * finally block. IsCoordinateSystemSupported tests a coordinate system by reading a position in it
 * and checking which system the server reports back.
 */
using System;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Positioning
{
    internal abstract class BeamPositioningBase : ObjectModelObject, IPosition
    {
        /// <summary>
        /// Shared with derived classes and passed to CapProbePositioning, which puts it in front of
        /// its moves-enabled option name.
        /// </summary>
        protected const string PositioningObjectModelName = "Instrument.Positioning";
        private const string StageAxesWriteableObjectModelName = "Options.StageAxesWriteable";

        private ICapProbePositioning capProbePositioning;
        private IWritableAxes writableAxes;

        public  BeamPositioningBase(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
            // The cap probe gets this object as its IPosition, so it reads the current stage tilt
            // back through GetPosition below.
            this.capProbePositioning = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName, this);

            // With the constants this gives "Instrument.Positioning.Options.StageAxesWriteable",
            // whose actual value is the mask of axes that may be written.
            string objectPath = string.Format("{0}.{1}", PositioningObjectModelName, StageAxesWriteableObjectModelName);
            writableAxes = new StageAxesParameter(sessionInfo, objectPath);
        }

        public StageAxisMask MoveToPosition(Position position, PositioningCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, 
            bool capProbePosMoveWithCapprobe = false)
        {
            bool isCapProbeEnabledBack = false;
            // When beta tilt is not writable, AT is cleared so no tilt value is sent with the
            // move.
            if (!writableAxes.ActualValue.HasFlag(StageAxisMask.BetaTilt))
                position.AT = null;


            Rendario.XT.Instrument.gen.Position positionXT = PositionHelper.GetServerPosition(position);
            positionXT.enSystem = CoordinateSystemHelper.GetServerCoordinateSystem(coordinateSystem);

            // Bit 2 is added for relative moves and bit 8 when speed should be adjusted; a
            // relative, speed-adjusting move sends 1|4|2|8 = 15.
            var lMoveMask = 1 | 4;
            if (positioningMoveMode == PositioningMoveMode.Relative)
                lMoveMask |= 2;
            if (rangeAdjustmentMode == PositioningRangeAdjustmentMode.AdjustSpeed)
                lMoveMask |= 8;

            int lReachedAxes = 0;
            Rendario.XT.Instrument.gen.Position lReachedPosition = default(Rendario.XT.Instrument.gen.Position);
            float lUsedSpeed = 0;


            #region CapProbe Moves
            // If the server's enMoveFlags enum has a member named enPosMoveWithCapprobe (looked up
            // case-insensitively), that flag joins the mask and the server moves with the probe.
            // Otherwise cap probe moves are switched off for the move, and their prior state is
            // kept in isCapProbeEnabledBack.
            if (capProbePositioning.IsAvailable)
            {
                if (capProbePosMoveWithCapprobe)
                {
                    Rendario.XT.Instrument.gen.enMoveFlags value;

                    bool b =  Enum.TryParse<Rendario.XT.Instrument.gen.enMoveFlags>("enPosMoveWithCapprobe", true, out value);
                    if (b)
                        lMoveMask |= (int)value;
                    else
                    {
                        if (capProbePositioning.MovesEnabled.IsAvailable)
                        {
                            isCapProbeEnabledBack = capProbePositioning.MovesEnabled.ActualValue;
                            capProbePositioning.MovesEnabled.ActualValue = false;
                        }
                    }
                }
                else
                {
                    if (capProbePositioning.MovesEnabled.IsAvailable)
                    {
                        isCapProbeEnabledBack = capProbePositioning.MovesEnabled.ActualValue;
                        capProbePositioning.MovesEnabled.ActualValue = false;
                    }
                }

            }
            #endregion

            // The server fills lReachedPosition, lUsedSpeed and lReachedAxes through the ref
            // arguments; the finally block runs the cap probe restore even when Move throws.
            try
            {
            ((IDBBeamPositioning)OMObject).Move(
                ref positionXT, // in/out : Only those coordinates that are marked in lMoveMask are notably used
                lMoveMask, 
                ref lReachedPosition,
                ref lUsedSpeed,
                ref lReachedAxes);
            }
            finally
            {


            #region CapProbe Moves
            // Restoring mirrors the setup: in the no-flag case the probe is first sent back to its
            // train position, which requires the stage tilt window, then the saved enabled state
            // is written back.
            if (capProbePositioning.IsAvailable && capProbePositioning.MovesEnabled.IsAvailable)
            {
                if(capProbePosMoveWithCapprobe)
                {
                    Rendario.XT.Instrument.gen.enMoveFlags value;

                    bool b =  Enum.TryParse<Rendario.XT.Instrument.gen.enMoveFlags>("enPosMoveWithCapprobe", true, out value);
                    if (!b)
                    {
                        capProbePositioning.MoveToTrain();
                        capProbePositioning.MovesEnabled.ActualValue = isCapProbeEnabledBack;
                    }
                }
                else
                {
                    capProbePositioning.MovesEnabled.ActualValue = isCapProbeEnabledBack;
                }
            }
            #endregion


            }

            // The server's reached-axes integer is converted into a StageAxisMask for the caller.
            return StageAxisHelper.GetAxisMask(lReachedAxes);
        }

        public Position GetPosition(PositioningCoordinateSystem coordinateSystem)
        {
            Rendario.XT.Instrument.gen.enCoordinateSystemType serverCoordinateSystem =
                CoordinateSystemHelper.GetServerCoordinateSystem(coordinateSystem);

            Rendario.XT.Instrument.gen.Position position = default(Rendario.XT.Instrument.gen.Position);
            ((IDBBeamPositioning)OMObject).GetPosition(
                Rendario.XT.Instrument.gen.enPositionType.enPositionType_Actual,
                serverCoordinateSystem,
                ref position);

            // The writable-axes mask goes into the conversion together with the raw server
            // position.
            return PositionHelper.GetPosition(position, writableAxes.ActualValue);
        }

        public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
        {
            try
            {
                Rendario.XT.Instrument.gen.Position position = default(Rendario.XT.Instrument.gen.Position);
                Rendario.XT.Instrument.gen.enCoordinateSystemType serverCoordinateSystem =
                    CoordinateSystemHelper.GetServerCoordinateSystem(cs);
                ((IDBBeamPositioning)OMObject).GetPosition(
                    Rendario.XT.Instrument.gen.enPositionType.enPositionType_Actual,
                    serverCoordinateSystem,
                    ref position);

                // A mismatch between requested and reported system, or any exception from the
                // call, makes the system count as unsupported.
                return (position.enSystem == serverCoordinateSystem);
            }
            catch (Exception) // coordinate system is not supported
            {
                return false;
            }
        }
    }
}
