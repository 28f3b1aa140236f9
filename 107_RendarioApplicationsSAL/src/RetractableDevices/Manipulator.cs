/*
 * Simulates the manipulator in memory on top of the retract/insert behaviour of RetractableDevice.
 * One current position is kept, plus a dictionary that holds one stored position for every
 * ManipulatorStoredPositions value. Insert, Move and RotateCompucentric update the current
 * position, and SaveAlignPosition copies it into the dictionary. Coordinate systems are accepted
 * but ignored, and Yaw, Pitch and Roll stay zero because they are only set in the constructor.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.RetractableDevices
{
    class Manipulator : RetractableDevice, IManipulator
    {
        private IManipulatorOverlayEnabled manipulatorOverlayEnabled;
        private Position lastPosition;
        private IDictionary<ManipulatorStoredPositions, Position> storedPositions;

        public Angle Yaw { get; }

        public Angle Pitch { get; }

        public Angle Roll { get; }

        public Manipulator(SessionInformation sessionInfo, RetractableDeviceType deviceType)
            : base(sessionInfo, deviceType)
        {
            manipulatorOverlayEnabled = new ManipulatorOverlayEnabled();
            lastPosition = new Position(0.Meters(), 0.Meters(), 0.Meters(), 0.Degrees(), null);
            // Filled below with a zeroed position for every enum value, so the indexer reads in
            // this class always find a key.
            storedPositions = new Dictionary<ManipulatorStoredPositions, Position>();
            Yaw = 0.0.Degrees();
            Pitch = 0.0.Degrees();
            Roll = 0.0.Degrees();

            foreach (ManipulatorStoredPositions storedPosition in Enum.GetValues(typeof(ManipulatorStoredPositions)))
            {
                storedPositions.Add(storedPosition, new Position(0.Meters(), 0.Meters(), 0.Meters(), 0.Degrees(), null));
            }
        }

        /// <summary>
        /// The overlay flag is independent of position and insert state.
        /// </summary>
        public IManipulatorOverlayEnabled ManipulatorOverlayEnabled => manipulatorOverlayEnabled;

        public Position GetPosition(ManipulatorCoordinateSystem coordinateSystem)
        {
            return lastPosition;
        }

        public IDictionary<ManipulatorStoredPositions, Position> GetPositions()
        {
            // Returns the class's own dictionary, so changes the caller makes to it are seen by
            // later calls.
            return storedPositions;
        }

        public void Insert(Position position, ManipulatorCoordinateSystem coordinateSystem)
        {
            // The base Insert throws if the device is already inserted, and then lastPosition is
            // left unchanged.
            Insert();
            lastPosition = position;
        }

        public void Move(Position pos, ManipulatorCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode)
        {
            // Absolute mode replaces the whole position with the argument. Any other mode adds X,
            // Y, Z and R one by one.
            if (positioningMoveMode == PositioningMoveMode.Absolute)
            {
                lastPosition = pos;
            }
            else
            {
                lastPosition.X += pos.X;
                lastPosition.Y += pos.Y;
                lastPosition.Z += pos.Z;
                lastPosition.R += pos.R;
            }
        }

        /// <summary>
        /// Absolute mode sets R to the given angle; any other mode adds the angle to R.
        /// </summary>
        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            if (positioningMoveMode == PositioningMoveMode.Absolute)
            {
                lastPosition.R = rotationAngle;
            }
            else
            {
                lastPosition.R += rotationAngle;
            }
        }

        public void SaveAlignPosition(ManipulatorAlignPosition alignPosition)
        {
            // The cast keeps the numeric value, so it relies on the two enums sharing values. A
            // value that has no matching stored key adds a new entry instead of replacing one.
            var storedPosition = (ManipulatorStoredPositions)alignPosition;
            storedPositions[storedPosition] = lastPosition;
        }
    }

    /// <summary>
    /// Writable flag whose setter raises ActualValueChanged on every assignment, even when the
    /// value does not change.
    /// </summary>
    class ManipulatorOverlayEnabled : IManipulatorOverlayEnabled, IWritableActualValue<bool>
    {
        private bool actualValue;

        public bool ActualValue
        {
            get { return actualValue; }
            set
            {
                actualValue = value;
                ActualValueChanged?.Invoke(this, new EventArgs<bool>(value));
            }
        }

        public bool IsAvailable => true;

        /// <summary>
        /// Gives the read-only IActualValue view the same value as the writable property.
        /// </summary>
        bool IActualValue<bool>.ActualValue => ActualValue;

        public event EventHandler<EventArgs<bool>> ActualValueChanged;
    }
}
