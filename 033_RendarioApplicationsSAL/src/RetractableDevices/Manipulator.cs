namespace Rendario.Applications.SAL.RetractableDevices
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.ServiceModel;

    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.RetractableDevices;
    using Rendario.XT.Instrument.gen;

    /// <summary>
    /// Manipulator implements IManipulator.
    /// </summary>
    internal class Manipulator : RetractableDevice, IManipulator
    {
        #region Fields

        /// <summary>
        /// Object-model path of the manipulator options subtree; the yaw, pitch, roll and
        /// compensate-rotation parameters are read from paths under this same subtree.
        /// </summary>
        private const string OPTIONS_MANIPULATOR_OBJECT_MODEL_NAME = "Instrument.Options.Manipulator";

        /// <summary>
        /// The corresponding object model object
        /// </summary>
        private OMManipulator manipulator;
        /// <summary>
        /// The last received hint giving the user reasons why inserting the retractable device is not allowed.
        /// </summary>
        protected Hint retractableDeviceHint_Insert;
        /// <summary>
        /// The last received hint giving the user reasons why retracting the retractable device is not allowed.
        /// </summary>
        protected Hint retractableDeviceHint_Retract;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// The current yaw angle of the easylift used.
        /// </summary>
        public Common.Quantities.Angle Yaw { get; }
        /// <summary>
        /// The current pitch angle of the easylift used.
        /// </summary>
        public Common.Quantities.Angle Pitch { get; }
        /// <summary>
        /// The current roll angle of the easylift used.
        /// </summary>
        public Common.Quantities.Angle Roll { get; }

        #endregion Public Properties

        #region Implementation

        /// <summary>
        /// Created eagerly, independent of IsAvailable, so the overlay property never returns null
        /// even when the manipulator is absent.
        /// </summary>
        private IManipulatorOverlayEnabled manipulatorOverlay = new ManipulatorOverlayEnabled();

        #endregion

        #region Construction & Destruction

        /// <summary>
        /// Initializes a new instance of the Manipulator class.
        /// </summary>
        /// <param name="sessionInfo">Session Information.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public Manipulator(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            // When the device is unavailable, manipulator and the hints stay null and Yaw, Pitch
            // and Roll stay null, so every method that uses them fails on an unavailable device.
            if (IsAvailable)
            {
                // The manipulator object always uses the fixed options path, not the
                // objectModelName passed in; only the hints are derived from objectModelName.
                this.manipulator = new OMManipulator(sessionInfo, Manipulator.OPTIONS_MANIPULATOR_OBJECT_MODEL_NAME);
                this.retractableDeviceHint_Insert = new Hint(sessionInfo, objectModelName + ".Hint_Insert");
                this.retractableDeviceHint_Retract = new Hint(sessionInfo, objectModelName + ".Hint_Retract");
                // The base class hint is bound to the insert hint path, so the generic hint
                // reports why inserting is refused.
                this.retractableDeviceHint = new Hint(sessionInfo, objectModelName + ".Hint_Insert");

                // Each angle falls back to 0 degrees when its parameter is unavailable, so an
                // absent tilt reads the same as a zero tilt.
                ObjectModelParameterFloat yaw = new ObjectModelParameterFloat(sessionInfo, "Instrument.Options.Manipulator.YawDeg");
                this.Yaw = yaw.IsAvailable ? new Rendario.Common.Quantities.Angle(yaw.ActualValue, Rendario.Common.Quantities.AngleUnit.Degrees) : new Rendario.Common.Quantities.Angle(0, Rendario.Common.Quantities.AngleUnit.Degrees);

                ObjectModelParameterFloat pitch = new ObjectModelParameterFloat(sessionInfo, "Instrument.Options.Manipulator.PitchDeg");
                this.Pitch = pitch.IsAvailable ? new Rendario.Common.Quantities.Angle(pitch.ActualValue, Rendario.Common.Quantities.AngleUnit.Degrees) : new Rendario.Common.Quantities.Angle(0, Rendario.Common.Quantities.AngleUnit.Degrees);

                ObjectModelParameterFloat roll = new ObjectModelParameterFloat(sessionInfo, "Instrument.Options.Manipulator.RollDeg");
                this.Roll = roll.IsAvailable ? new Rendario.Common.Quantities.Angle(roll.ActualValue, Rendario.Common.Quantities.AngleUnit.Degrees) : new Rendario.Common.Quantities.Angle(0, Rendario.Common.Quantities.AngleUnit.Degrees);
            }
        }

        #endregion Construction & Destruction

        #region Public Methods

        /// <summary>
        /// Retracts the retractable device.
        /// </summary>
        public override void Retract()
        {
            // Only COMException is wrapped and logged here; the InvalidOperationException and
            // SALRetractableDeviceException thrown inside pass through unchanged.
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice OMRetractableDevice = null;
                if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    OMRetractableDevice = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                    // Holding the shared access lock keeps the allowed check and the retract call
                    // together, so another insert or retract cannot run between them.
                    lock (this.retractableDeviceAccessLock)
                    {
                        if (OMRetractableDevice.RetractAllowed)
                        {
                            OMRetractableDevice.Retract();
                            // Retract returns before the hardware finishes, so this polls the
                            // state every 100 ms for up to 5000 ms, roughly 50 checks, while still
                            // holding the lock.
                            WaitUntillEasyLiftIsRealyRetracted(100, 5000, OMRetractableDevice);
                        }
                        else
                        {
                            // Unlike insert, retract is refused outright when the platform
                            // disallows it; the retract hint message is appended to explain why.
                            throw new InvalidOperationException("Cannot retract retractable device" + this.DeviceType.ToString() + "; retract is not allowed by the platform(" + this.retractableDeviceHint_Retract.Message + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Easylift is not a retractable device.");
                }
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot retract retractable device " + this.DeviceType.ToString() + ".", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Polls until the state is Retracted or the timeout runs out. A timeout only logs a
        /// warning and never throws, so callers cannot tell whether the retract completed.
        /// </summary>
        private static void WaitUntillEasyLiftIsRealyRetracted(int sleepTimeMs, int timeoutTimeMs, Rendario.XT.Instrument.gen.IRetractableDevice OMRetractableDevice)
        {
            int totalSleepTime = 0;
            while (totalSleepTime < timeoutTimeMs)
            {
                if (OMRetractableDevice.State == Rendario.XT.Instrument.gen.RetractableDeviceState.Retracted)
                {
                    break;
                }

                Sleeping.Sleep(sleepTimeMs);
                totalSleepTime += sleepTimeMs;
            }

            // The state is read once more after the loop, so a device that reaches Retracted
            // during the last sleep is still treated as done.
            if (OMRetractableDevice.State != Rendario.XT.Instrument.gen.RetractableDeviceState.Retracted)
            {
                SalLogger.LogWarning("Easylift state is not set to retracted after retract");
            }
        }

        /// <summary>
        /// Gets the easylift current position.
        /// </summary>
        /// <param name="coordinateSystem">The coordinate system the position is given in.</param>
        /// <returns>The easylift position.</returns>
        public Position GetPosition(ManipulatorCoordinateSystem coordinateSystem)
        {
            try
            {
                return this.manipulator.GetPosition(coordinateSystem);
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot get current easylift position.", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gets the easylift position gather from the points that were stored earlier. Every position also has a timestamp when it was stored.
        /// </summary>
        /// <returns>Collection that contains the easylift stored parking and alignment positions.</returns>
        public IDictionary<ManipulatorStoredPositions, Position> GetPositions()
        {
            try
            {
                return this.manipulator.GetPositions();
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot get positions for easylift.", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Save the easylift align position to a hard drive.
        /// </summary>
        /// <param name="alignPosition">The easylift Align position.</param>
        public void SaveAlignPosition(ManipulatorAlignPosition alignPosition)
        {
            try
            {
                this.manipulator.SaveAlignmentPosition(alignPosition);
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot save current position as alignment for AlignmentPosition: " + alignPosition.ToString(), exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Moves the easylift to a predefined position.
        /// </summary>
        /// <param name="pos">The position to move the easylift to.</param>
        /// <param name="coordinateSystem">Coordinate System used.</param>
        /// <param name="positioningMoveMode">Move mode, that indicates the meaning of the axises.</param>
        public void Move(Position pos, ManipulatorCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode)
        {
            try
            {
                this.manipulator.Move(pos, coordinateSystem, positioningMoveMode);
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot move easylift", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Rotates the easylift to the angle specified and ensures that a compucentric rotation is performed.
        /// </summary>
        /// <param name="rotationAngle">The angle to which the easylift should be rotated.</param>
        /// <param name="positioningMoveMode">Move mode, that indicates the meaning of the <paramref name="rotationAngle"/>.</param>
        public void RotateCompucentric(Common.Quantities.Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            try
            {
                // An uninitialized manipulator is initialized first; Sleep(0) only yields the
                // thread, so the rotate may start while initialization is still running.
                if (this.manipulator.GetState() == ManipulatorFunctionalityState.Available_Uninitialized)
                {
                    this.manipulator.Initialize();
                    // Initialization is running async.
                    Sleeping.Sleep(0);
                }

                this.manipulator.RotateCompucentric(rotationAngle, positioningMoveMode);
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot rotate easylift as " + this.DeviceType.ToString() + ".", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Always returns the same instance; each of its members opens its own service channel.
        /// </summary>
        public IManipulatorOverlayEnabled ManipulatorOverlayEnabled
        {
            get
            {
                return manipulatorOverlay;
            }
        }

        #endregion Public Methods
        #region Methods

        /// <summary>
        /// Inserts the retractable device into the microscope using default position as last inserted.
        /// </summary>
        public override void Insert()
        {
            // Same structure as the positioned insert overload, except that the device's own
            // Insert is called with no position.
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice OMRetractableDevice = null;
                // Initialize the easylift, if not initialized, before anything else.
                if (this.manipulator.GetState() == ManipulatorFunctionalityState.Available_Uninitialized)
                {
                    this.manipulator.Initialize();
                    // Initialization is running async.
                    Sleeping.Sleep(0);
                }
                
                if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    OMRetractableDevice = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                    // The lock covers the allowed check and the insert, serializing them against
                    // retract.
                    lock (this.retractableDeviceAccessLock)
                    {
                        if (OMRetractableDevice.InsertAllowed)
                        {
                            OMRetractableDevice.Insert();
                            Sleeping.Sleep(0);
                        }
                        else
                        {
                            // Ignore the platform saying that it's not allowed to insert.
                            // Insert anyway as this is a possible use-case for direct FACTS control by an advanced user.
                            try
                            {
                                SalLogger.LogWarning("Inserting manipulator even though platform says it's not allowed at the moment.");
                                // Inserts even though the platform disallows it; only a failure
                                // here is turned into an InvalidOperationException that carries
                                // the insert hint.
                                OMRetractableDevice.Insert();
                                Sleeping.Sleep(0);
                            }
                            catch (Exception ex)
                            {
                                // Catches every exception type, including COMException, so a COM
                                // failure on this path reaches the caller as
                                // InvalidOperationException instead of a
                                // SALRetractableDeviceException.
                                throw new InvalidOperationException("Cannot insert retractable device " + this.DeviceType.ToString() + "; insert is not allowed by the platform (" + this.retractableDeviceHint_Insert.Message + ").", ex);
                            }
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Easylift is not a retractable device.");
                }
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot insert retractable device " + this.DeviceType.ToString() + ".", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the easylift with the position given.
        /// Note that the inserted position may not be exactly the requested option in this overload because the position already has to have been inserted in order to use this overload.
        /// </summary>
        /// <param name="position">Position to insert e.g. Parking</param>
        /// <param name="coordinateSystem">Coordinate System used.</param>
        public void Insert(Position position, ManipulatorCoordinateSystem coordinateSystem)
        {
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice OMRetractableDevice = null;
                // Initialize the easylift, if not initialized, before anything else.
                if (this.manipulator.GetState() == ManipulatorFunctionalityState.Available_Uninitialized)
                {
                    this.manipulator.Initialize();
                    // Initialization is running async.
                    Sleeping.Sleep(0);
                }

                if (this.OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    OMRetractableDevice = (Rendario.XT.Instrument.gen.IRetractableDevice)this.OMObject;
                    lock (this.retractableDeviceAccessLock)
                    {
                        if (OMRetractableDevice.InsertAllowed)
                        {
                            // Moves to the requested position as part of the insert; axes that are
                            // null in the position are left out of the axis mask.
                            this.manipulator.Insert(position, coordinateSystem);
                            Sleeping.Sleep(0);
                        }
                        else
                        {
                            // Ignore the platform saying that it's not allowed to insert.
                            // Insert anyway as this is a possible use-case for direct FACTS control by an advanced user.
                            try
                            {
                                SalLogger.LogWarning("Inserting manipulator even though platform says it's not allowed at the moment.");
                                // Inserts even when the platform disallows it; only a failure is
                                // reported, as an InvalidOperationException with the insert hint.
                                this.manipulator.Insert(position, coordinateSystem);
                                Sleeping.Sleep(0);
                            }
                            catch (Exception ex)
                            {
                                // COM errors on this forced path are wrapped as
                                // InvalidOperationException and are not caught by the outer
                                // COMException handler.
                                throw new InvalidOperationException("Cannot insert retractable device " + this.DeviceType.ToString() + "; insert is not allowed by the platform (" + this.retractableDeviceHint_Insert.Message + ").", ex);
                            }
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Easylift is not a retractable device.");
                }
            }
            catch (COMException exception)
            {
                SALRetractableDeviceException ex = new SALRetractableDeviceException("Cannot insert retractable device " + this.DeviceType.ToString() + ".", exception);
                SalLogger.LogException(ex);
                throw ex;
            }
        }

        #endregion Methods
    }
}
