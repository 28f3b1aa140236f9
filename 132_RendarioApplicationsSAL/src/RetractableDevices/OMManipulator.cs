/*
 * Wraps the object-model manipulator, converting between xTInstrument ManipulatorPosition values
 * and SAL Position values built from Length and Angle. GetPosition, GetPositions and GetState read
 * from it. Insert, Move and RotateCompucentric drive it, each filling an axis mask so only the
 * axes given are sent. Move and RotateCompucentric share the CompensateRotation option: each
 * forces it to the value its motion needs, then writes the caller's setting back in a finally
 * block, so it is restored even when the motion throws.
 */
using System.Collections.Generic;
using System.Linq;
using xTInstrument;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.RetractableDevices
{
    internal class OMManipulator : ObjectModelObject
    {
        public OMManipulator(SessionInformation sessionInfo, string objectModelName) : base(sessionInfo, objectModelName)
        {
            // Bound once per instance to the instrument option that Move and RotateCompucentric
            // temporarily override.
            comprotation = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Options.Manipulator.CompensateRotation");
        }

        private ObjectModelParameterBoolean comprotation;
        public Position GetPosition(ManipulatorCoordinateSystem coordinateSystem)
        {
            // Each member casts OMObject explicitly to IManipulator, so an object-model entry of
            // another type raises InvalidCastException rather than returning a value.
            var position = ((xTInstrument.IManipulator)OMObject).GetPosition(coordinateSystem);
            return new Position
            {
                X = new Length(position.x),
                Y = new Length(position.y),
                Z = new Length(position.z),
                R = new Angle(position.r)
            };
        }

        /// <summary>
        /// Axes whose Position component is null are left out of axisMask, so only supplied axes
        /// are sent. For example, with X and Z set and Y and R null, the mask holds only the X and
        /// Z flags.
        /// </summary>
        public void Insert(Position position, ManipulatorCoordinateSystem coordinateSystem)
        {
            var manipulatorPosition = new ManipulatorPosition();
            manipulatorPosition.coordinateSystem = coordinateSystem;
            manipulatorPosition.x = position.X;
            manipulatorPosition.y = position.Y;
            manipulatorPosition.z = position.Z;
            manipulatorPosition.r = position.R;
            if (position.X != null)
                manipulatorPosition.axisMask |= enManipulatorAxisMask.remsAM_Mask_X;
            if (position.Y != null)
                manipulatorPosition.axisMask |= enManipulatorAxisMask.remsAM_Mask_Y;
            if (position.Z != null)
                manipulatorPosition.axisMask |= enManipulatorAxisMask.remsAM_Mask_Z;
            if (position.R != null)
                manipulatorPosition.axisMask |= enManipulatorAxisMask.remsAM_Mask_R;

            ((xTInstrument.IManipulator)OMObject).InsertToPosition(manipulatorPosition, true);
        }

        public IDictionary<ManipulatorStoredPositions, Position> GetPositions()
        {
            var positions = new Dictionary<ManipulatorStoredPositions, Position>();
            // One ManipulatorPosition is created before the loop and filled by ref for each stored
            // position in turn.
            ManipulatorPosition manipulatorPosition = new ManipulatorPosition();

            // Produces one dictionary entry per value of enManipulatorAlignPosition, keyed by that
            // value.
            foreach (enManipulatorAlignPosition positionEnum in typeof(enManipulatorAlignPosition).GetEnumValues().Cast<enManipulatorAlignPosition>())
            {
                ((xTInstrument.IManipulator)OMObject).LoadPosition(ref manipulatorPosition, positionEnum);

                var position = new Position
                {
                    X = new Length(manipulatorPosition.x),
                    Y = new Length(manipulatorPosition.y),
                    Z = new Length(manipulatorPosition.z),
                    R = new Angle(manipulatorPosition.r)
                };

                positions.Add(positionEnum, position);
            }
            return positions;
        }

        public void SaveAlignmentPosition(ManipulatorAlignPosition alignPosition)
        {
            ((xTInstrument.IManipulator)OMObject).SavePosition(alignPosition);
        }

        public ManipulatorFunctionalityState GetState()
        {
            return ((xTInstrument.IManipulator)OMObject).FunctionalityState;
        }

        public void Initialize()
        {
            ((xTInstrument.IManipulator)OMObject).InitializeManipulator();
        }

        public void Move(Position pos, ManipulatorCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode)
        {
            //SAL movement: when compustage is present and on top of the objective lens the stage is rotated when moving through SAL
            ManipulatorPosition position = new ManipulatorPosition();
            // Captured before any change so the finally block can tell whether the option was
            // altered and put it back.
            bool bComprotation = comprotation.ActualValue;
            if (bComprotation == true) //If true, compustage rotation will adjust the z axis!
                comprotation.ActualValue = false;
            // Bits 1, 2, 4 and 8 select X, Y, Z and R. For example, a Position with only HasX and
            // HasR gives mask 1 | 8 = 9. Axes not flagged keep their default value in the struct.
            int mask = 0;
            if (pos.HasX)
            {
                position.x = pos.X;
                mask |= 1;
            }
            if (pos.HasY)
            {
                position.y = pos.Y;
                mask |= 2;
            }
            if (pos.HasZ)
            {
                position.z = pos.Z;
                mask |= 4;
            }
            if (pos.HasR)
            {
                position.r = pos.R;
                mask |= 8;
            }
            position.axisMask = (enManipulatorAxisMask)mask;
            position.coordinateSystem = coordinateSystem;
            try
            {
                // Relative mode sends the values to MoveRelative as offsets; every other mode
                // calls Move.
                if (positioningMoveMode == PositioningMoveMode.relative)
                {
                    ((xTInstrument.IManipulator)OMObject).MoveRelative(position, true);
                }
                else
                {
                    ((xTInstrument.IManipulator)OMObject).Move(position, true);
                }
            }
            finally
            {
                // Restores the user's setting, writing only when it was actually changed above. This
                // also runs when the move throws.
                if (bComprotation != comprotation.ActualValue)
                    comprotation.ActualValue = bComprotation;   //rotation is set back
            }
        }

        /// <summary>
        /// Turns only the R axis (mask 8) in the stage coordinate system. Compensated rotation is
        /// forced on for the duration of the move. The caller's coordinate-system choice does not
        /// apply here, unlike in Move.
        /// </summary>
        internal void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            ManipulatorPosition position = new ManipulatorPosition();
            int mask = 0;
            //SAL movement: compustage rotation only changes z-value when operating compustage rotation
            bool bComprotation = comprotation.ActualValue;
            if (bComprotation == false) //If false, compustage rotation will adjust the z axis!
                comprotation.ActualValue = true;
            position.r = rotationAngle;
            mask |= 8;
            position.axisMask = (enManipulatorAxisMask)mask;
            position.coordinateSystem = enManipulatorCoordinateSystem.remsAM_CoordinateSystem_Stage;

            try
            {
                if (positioningMoveMode == PositioningMoveMode.relative)
                {
                    ((xTInstrument.IManipulator)OMObject).MoveRelative(position, true);
                }
                else
                {
                    ((xTInstrument.IManipulator)OMObject).Move(position, true);
                }
            }
            finally
            {
                // Writes the option back only when it differs, which is the case whenever it was
                // forced on at the start.
                if (bComprotation != comprotation.ActualValue)
                    comprotation.ActualValue = bComprotation;   //rotation is set back
            }
        }
    }
}
