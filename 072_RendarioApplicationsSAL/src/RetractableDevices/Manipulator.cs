using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>
    /// Has the ability to position manipulator as onboard LG easylift and Aave2000 2/3-axis piezo manipulator.
    /// </summary>
    internal class Manipulator : RetractableDevice, IManipulator
    {
        /// <summary>
        /// Options.Manipulator object model name
        /// </summary>
        private const string OPTIONS_MANIPULATOR_OBJECT_MODEL_NAME = "Instrument.Options.Manipulator";

        /// <summary>
        /// ObjectModel object for acquisition manipulator.
        /// </summary>
        private OMManipulator manipulator;        

        /// <summary>
        /// Hint for the inserting state of the manipulator.
        /// </summary>
        protected Hint retractableDeviceHint_Insert;

        /// <summary>
        /// Hint for the retracting state of the manipulator.
        /// </summary>
        protected Hint retractableDeviceHint_Retract;

        /// <summary>
        /// Detector Rotation angle in degrees, only for AAVE2000
        /// </summary>        
        public Angle Yaw { get; }

        /// <summary>
        /// Detector Tilt angle in degrees, only for AAVE2000
        /// </summary>        
        public Angle Pitch { get; }

        /// <summary>
        /// Detector Sample rotation angle in degrees, only for AAVE2000
        /// </summary>        
        public Angle Roll { get; }

        /// <summary>
        /// Insertable devices overlay enabled object
        /// </summary>
        private IManipulatorOverlayEnabled manipulatorOverlay = new ManipulatorOverlayEnabled();

        /// <summary>
        /// Creates the manipulator object
        /// </summary>
        /// <param name="sessionInfo">SessionInformation object used for connecting to microscope.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public Manipulator(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            // When the device is unavailable, manipulator and both hints stay null and the angles
            // keep their default; any later call that uses them fails.
            if (IsAvailable)
            {
                // The manipulator object model is always bound to the fixed Options path, not to
                // objectModelName, so every instance drives the same manipulator.
                manipulator = new OMManipulator(sessionInfo, OPTIONS_MANIPULATOR_OBJECT_MODEL_NAME);

                retractableDeviceHint_Insert = new Hint(sessionInfo, objectModelName + ".Hint_Insert");
                retractableDeviceHint_Retract = new Hint(sessionInfo, objectModelName + ".Hint_Retract");
                // The generic hint inherited from the base class reuses the insert hint path, so
                // base-class messages report insert conditions.
                retractableDeviceHint = new Hint(sessionInfo, objectModelName + ".Hint_Insert");

                var yaw = new ObjectModelParameterFloat(sessionInfo, "Instrument.Options.Manipulator.YawDeg");
                // An absent parameter yields 0 degrees rather than an error, so callers cannot
                // tell a real zero from a missing value.
                Yaw = yaw.IsAvailable ? new Angle(yaw.ActualValue, AngleUnit.Degree) : new Angle(0, AngleUnit.Degree);  

                var pitch = new ObjectModelParameterFloat(sessionInfo, "Instrument.Options.Manipulator.PitchDeg");
                Pitch = pitch.IsAvailable ? new Angle(pitch.ActualValue, AngleUnit.Degree) : new Angle(0, AngleUnit.Degree);

                var om = new ObjectModelParameterFloat(sessionInfo, "Instrument.Options.Manipulator.RollDeg");
                Roll = om.IsAvailable ? new Angle(om.ActualValue, AngleUnit.Degree) : new Angle(0, AngleUnit.Degree);
            }          
        }
        
        /// <summary>
        /// Retracts the device.
        /// </summary>        
        /// <exception cref="SALRetractableDeviceException">Cannot retract on-board LG easylift</exception>
        public override void Retract()
        {
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice retractableDevice = null;
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {

                    // The object model object may implement several interfaces; only the
                    // retractable one exposes RetractAllowed and State.
                    retractableDevice = (Rendario.XT.Instrument.gen.IRetractableDevice) OMObject;

                    // The allowed check and the command run under the shared lock so no other
                    // thread can change the device between them.
                    lock (retractableDeviceAccessLock)
                    {
                        if (retractableDevice.RetractAllowed)
                        {
                            retractableDevice.Retract();
                           // Polls every 100 ms for up to 5000 ms; a device still not retracted
                           // only logs a warning and Retract returns normally.
                           WaitUntillEasyLiftIsRealyRetracted(100, 5000, retractableDevice);
                        }
                        else
                        {
                            // The platform hint text is put into the message so the caller sees
                            // why retract was refused.
                            throw new InvalidOperationException("Cannot retract retractable device" + DeviceType.ToString() + "; retract is not allowed by the platform(" + retractableDeviceHint_Retract.Message + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Easylift is not a retractable device.");
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot retract retractable device " + DeviceType.ToString() + ".", ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Waits the untill easy lift is realy retracted.
        /// </summary>
        /// <param name="sleepTimeMs">The sleep time ms.</param>
        /// <param name="timeoutTimeMs">The timeout time ms.</param>
        /// <param name="OMRetractableDevice"></param>
        private static void WaitUntillEasyLiftIsRealyRetracted(int sleepTimeMs, int timeoutTimeMs, Rendario.XT.Instrument.gen.IRetractableDevice OMRetractableDevice)
        {
            // The counter adds sleepTimeMs each pass, so with 100 and 5000 the state is read at
            // most 50 times in the loop, about 5 s in total.
            for (int i = 0; i < timeoutTimeMs; i = i + sleepTimeMs)
            {
                if (OMRetractableDevice.State == Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceRetracted)
                {
                    break;
                }
                Sleeping.Sleep(sleepTimeMs);
            }
            // The state is read once more after the loop, so a device that finishes on the last
            // sleep is not reported.
            if (OMRetractableDevice.State != Rendario.XT.Instrument.gen.RetractableDeviceState.RetractableDeviceRetracted)
            {
                SalLogger.LogWarning("Easylift state is not set to retracted after retract");
            }
        }

          /// <summary>
        /// Gets the current position of the manipulator.
        /// </summary>
        /// <param name="coordinateSystem">The manipulator coordinate system.</param>
        /// <returns>
        /// Position of the manipulator.
        /// </returns>
        /// <exception cref="Rendario.Applications.SAL.SALException"> Cannot get current easylift position.</exception>
        public Position GetPosition(ManipulatorCoordinateSystem coordinateSystem)
        {
            try
            {
                return manipulator.GetPosition(coordinateSystem);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot get current easylift position.", ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Gets the stored manipulator positions.
        /// </summary>
        /// <returns>
        /// The dictionary of stored positions and their corresponding Positions
        /// </returns>
        /// <exception cref="Rendario.Applications.SAL.SALException"> Cannot get positions for easylift.</exception>
        public IDictionary<ManipulatorStoredPositions, Position> GetPositions()
        {
            try
            {
                return manipulator.GetPositions();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot get positions for easylift.", ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Saves the current position of the manipulator as a given stored position.
        /// </summary>
        /// <param name="alignPosition">The manipulator stored position to save.</param>
        /// <exception cref="Rendario.Applications.SAL.SALException">Cannot save current position as alignment for AlignmentPosition: {0}</exception>
        public void SaveAlignPosition(ManipulatorAlignPosition alignPosition)
        {
            try
            {
                manipulator.SaveAlignmentPosition(alignPosition);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException =
                    new SALRetractableDeviceException(
                        "Cannot save current position as alignment for AlignmentPosition: " + alignPosition, ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

         /// <summary>
        /// Moves the manipulator to given absolute or relative position. 
        /// </summary>
        /// <param name="pos">The position to move.</param>
        /// <param name="coordinateSystem">The manipulator to move.</param>
        /// <param name="positioningMoveMode">The positioning move mode.</param>
        /// <exception cref="Rendario.Applications.SAL.SALException"> Cannot move easylift.</exception>
        public void Move(Position pos, ManipulatorCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode)
        {
            try
            {
                manipulator.Move(pos, coordinateSystem, positioningMoveMode);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot move easylift", ex);                
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Rotates the sample stage compucentrically around manipulator Z axis.
        /// </summary>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="positioningMoveMode">The positioning move mode.</param>
        /// <exception cref="Rendario.Applications.SAL.SALException"> Cannot rotate easylift NAME.</exception>
        public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            try
            {
                // An uninitialized manipulator is initialized before rotating; Sleep(0) only
                // yields the thread and adds no settle time.
                if (manipulator.GetState() == ManipulatorFunctionalityState.Available_Uninitialized)
                {
                    manipulator.Initialize();
                    Sleeping.Sleep(0);
                }
                manipulator.RotateCompucentric(rotationAngle, positioningMoveMode);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException =
                    new SALRetractableDeviceException("Cannot rotate easylift as " + DeviceType + ".", ex);

                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Gets the manipulator overlay enable object.
        /// </summary>
        public IManipulatorOverlayEnabled ManipulatorOverlayEnabled
        {
            get
            {
                return manipulatorOverlay;
            }
        }

        /// <summary>
        /// Inserts the device.
        /// </summary>
        /// <exception cref="SALRetractableDeviceException">Cannot insert on-board LG easylift</exception>
        public override void Insert()
        {
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice retractableDevice = null;
                // Initialization happens before the insert-allowed check, so it runs even when the
                // insert is then refused.
                if (manipulator.GetState() == ManipulatorFunctionalityState.Available_Uninitialized)
                {
                    manipulator.Initialize();
                    Sleeping.Sleep(0);
                }
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    retractableDevice = (Rendario.XT.Instrument.gen.IRetractableDevice) OMObject;

                    lock (retractableDeviceAccessLock)
                    {
                        // The plain insert uses the retractable interface, while the positioned
                        // overload goes through OMManipulator.Insert under the same lock and
                        // check.
                        if (retractableDevice.InsertAllowed)
                        {
                            retractableDevice.Insert();
                            Sleeping.Sleep(0);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot insert retractable device " + DeviceType.ToString() + "; insert is not allowed by the platform (" + retractableDeviceHint_Insert.Message + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Easylift is not a retractable device.");
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot insert retractable device " + DeviceType.ToString() + ".", ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }

        /// <summary>
        /// Inserts the manipulator to given position.
        /// </summary>
        /// <param name="position">The position to insert.</param>
        /// <param name="coordinateSystem">The manipulator coordinate system.</param>
        /// <exception cref="SALRetractableDeviceException">Cannot insert on-board LG easylift</exception>
        public void Insert(Position position, ManipulatorCoordinateSystem coordinateSystem)
        {
            try
            {
                Rendario.XT.Instrument.gen.IRetractableDevice retractableDevice = null;
                if (manipulator.GetState() == ManipulatorFunctionalityState.Available_Uninitialized)
                {
                    manipulator.Initialize();
                    Sleeping.Sleep(0);
                }
                if (OMObject is Rendario.XT.Instrument.gen.IRetractableDevice)
                {
                    retractableDevice = (Rendario.XT.Instrument.gen.IRetractableDevice) OMObject;

                    lock (retractableDeviceAccessLock)
                    {
                        if (retractableDevice.InsertAllowed)
                        {
                            // Only axes with a non-null value are set in the axis mask; the others
                            // keep their current position.
                            manipulator.Insert(position, coordinateSystem);
                            Sleeping.Sleep(0);
                        }
                        else
                        {
                            throw new InvalidOperationException("Cannot insert retractable device " + DeviceType.ToString() + "; insert is not allowed by the platform (" + retractableDeviceHint_Insert.Message + ").");
                        }
                    }
                }
                else
                {
                    throw new SALRetractableDeviceException("Easylift is not a retractable device.");
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                SALRetractableDeviceException salRetractableDeviceException = new SALRetractableDeviceException("Cannot insert retractable device " + DeviceType.ToString() + ".", ex);
                SalLogger.LogException(salRetractableDeviceException);
                throw salRetractableDeviceException;
            }
        }
    }

    /// <summary>
    /// Implementation for ManipulatorOverlayEnabled interface
    /// </summary>
    internal class ManipulatorOverlayEnabled : IManipulatorOverlayEnabled
    {
        /// <summary>
        /// User data setting
        /// </summary>
        const string ManipulatorLayerEnabledUserData = "ManipulatorLayerAutoShowHide";
        /// <summary>
        /// User data setting value that indicates that manipulator overlay is enabled.
        /// </summary>
        const int ManipulatorLayerEnabled = 1;
        /// <summary>
        /// User data setting value that indicates that manipulator overlay is disabled.
        /// </summary>
        const int ManipulatorLayerDisabled = 0;

        /// <summary>
        /// ActualValue changed event
        /// </summary>
        public event EventHandler<Rendario.EventArgs<bool>>  ActualValueChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// This property indicates whether this manipulator parameter is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // A new channel factory is built and closed on every read, so each call costs a
                // full TCP connect to the remote service.
                System.ServiceModel.ChannelFactory<IEasyLiftUI> chFactory = null;
                bool available = false;
                try
                {
                    IEasyLiftUI channel = CreateChannel(out chFactory);

                    if (channel != null && channel.IsAvailable())
                    {
                        available = true;
                    }

                    if (chFactory != null)
                    {
                        // Close waits up to 3 s; on timeout or communication failure the factory
                        // is aborted instead so no half-open channel is left.
                        chFactory.Close(new TimeSpan(0, 0, 0, 3));
                        ((IDisposable)chFactory).Dispose();
                    }
                }
                catch (System.TimeoutException te)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                }
                catch (System.ServiceModel.CommunicationException ce)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    // don't log here, it bitd us already when online
                    return false;
                }
                return available;
            }
        }

        /// <summary>
        /// This property lets you get or set current panel visibility setting.
        /// </summary>
        public bool ActualValue
        {
            get
            {
                System.ServiceModel.ChannelFactory<IEasyLiftUI> chFactory = null;
                bool overlayEnabled = false;
                try
                {
                    IEasyLiftUI channel = CreateChannel(out chFactory);

                    if (channel != null && channel.IsAvailable())
                    {
                        overlayEnabled = channel.IsEasyLiftUIVisible();
                    }
                    //backward compatibility
                    else if ((int)Microscope.GetMicroscopeInterface().Instrument.GetUserData(ManipulatorLayerEnabledUserData) != ManipulatorLayerDisabled)
                    {
                        overlayEnabled = true;
                    }

                    if (chFactory != null)
                    {
                        chFactory.Close(new TimeSpan(0, 0, 0, 3));
                        ((IDisposable)chFactory).Dispose();
                    }
                }
                catch (System.TimeoutException te)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                }
                catch (System.ServiceModel.CommunicationException ce)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    // Unlike IsAvailable, unexpected errors here are rethrown after aborting the
                    // factory.
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                    throw;
                }
                return overlayEnabled;
            }
            set
            {
                System.ServiceModel.ChannelFactory<IEasyLiftUI> chFactory = null;
                try
                {
                    IEasyLiftUI channel = CreateChannel(out chFactory);

                    if (channel != null && channel.IsAvailable())
                    {
                        if (value)
                        {
                            channel.ShowEasyLiftUI();
                        }
                        else
                        {
                            channel.HideEasyLiftUI();
                        }
                    }
                    else
                    {
                        // Without the service the choice is stored as user data, 1 for shown and 0
                        // for hidden, which the getter reads back.
                        Microscope.GetMicroscopeInterface().Instrument.SetUserData(ManipulatorLayerEnabledUserData, value ? ManipulatorLayerEnabled : ManipulatorLayerDisabled);

                    }



                    if (chFactory != null)
                    {
                        chFactory.Close(new TimeSpan(0, 0, 0, 3));
                        ((IDisposable)chFactory).Dispose();
                    }
                }
                catch (System.TimeoutException te)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                }
                catch (System.ServiceModel.CommunicationException ce)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    if (chFactory != null)
                    {
                        chFactory.Abort();
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Creates wcf channel
        /// </summary>
        /// <param name="channelFactory"></param>
        /// <returns></returns>
        private IEasyLiftUI CreateChannel(out System.ServiceModel.ChannelFactory<IEasyLiftUI> channelFactory)
        {
            var netTcpBinding = new System.ServiceModel.NetTcpBinding();
            // Open and receive timeouts are 10 s each, so an unreachable server can block a caller
            // for that long.
            netTcpBinding.ReceiveTimeout = new TimeSpan(0, 0, 0, 10);
            netTcpBinding.OpenTimeout = new TimeSpan(0, 0, 0, 10);
            // Port 59777 and the service path are fixed; only the host comes from the connection
            // settings.
            var tcpAddress = String.Format("net.tcp://{0}:{1}/{2}", Microscope.GetConnectionInterface().GetConfiguration().ConnectionSettings.ServerAddress, "59777", "RendarioServices/EasyLiftUIService");

            channelFactory = new System.ServiceModel.ChannelFactory<IEasyLiftUI>(netTcpBinding, tcpAddress);
            
            // The factory is returned through the out parameter so the caller owns closing or
            // aborting it.
            return channelFactory.CreateChannel();
        
        }
    }

    /// <summary>
    /// Object model object for acquisition manipulator device types
    /// </summary>
    internal class OMManipulator : ObjectModelObject
    {
        private ObjectModelParameterBoolean comprotation;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionInfo">SessionInformation object used for connecting to microscope.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public OMManipulator(SessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
            comprotation = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Options.Manipulator.CompensateRotation");
        }
        /// <summary>
        /// Returns the current position of the manipulator as set by the object model
        /// </summary>
        public Position GetPosition(ManipulatorCoordinateSystem coordinateSystem)
        {
            Rendario.XT.Instrument.gen.ManipulatorPosition position = ((Rendario.XT.Instrument.gen.IManipulator)OMObject).GetPosition(coordinateSystem);

            Position pos = new Position()
            {
                X = new Length(position.x),
                Y = new Length(position.y),
                Z = new Length(position.z),
                R = new Angle(position.r)
            };

            return pos;
        }

        /// <summary>
        /// Inserts the manipulator to given position.
        /// </summary>
        /// <param name="position">The position to insert.</param>
        /// <param name="coordinateSystem">The manipulator to insert.</param>
        public void Insert(Position position, ManipulatorCoordinateSystem coordinateSystem)
        {

            // Casting null axis values to double must not throw, since the mask below marks which
            // of them are used.
            Rendario.XT.Instrument.gen.ManipulatorPosition omPosition = new Rendario.XT.Instrument.gen.ManipulatorPosition()
            {
                coordinateSystem = coordinateSystem,
                x = (double)position.X,
                y = (double)position.Y,
                z = (double)position.Z,
                r = (double)position.R,
            };

            if (position.X != null)
            {
                omPosition.axisMask |= enManipulatorAxisMask.ManipulatorAxisMaskX;
            }
            if (position.Y != null)
            {
                omPosition.axisMask |= enManipulatorAxisMask.ManipulatorAxisMaskY;
            }
            if (position.Z != null)
            {
                omPosition.axisMask |= enManipulatorAxisMask.ManipulatorAxisMaskZ;
            }
            if (position.R != null)
            {
                omPosition.axisMask |= enManipulatorAxisMask.ManipulatorAxisMaskR;
            }

            ((Rendario.XT.Instrument.gen.IManipulator)OMObject).InsertToPosition(omPosition, true);
        }

        /// <summary>
        /// Returns the stored manipulator positions
        /// </summary>
        /// <returns></returns>
        public IDictionary<ManipulatorStoredPositions, Position> GetPositions()
        {
            IDictionary<ManipulatorStoredPositions, Position> ret = new Dictionary<ManipulatorStoredPositions, Position>();

            Rendario.XT.Instrument.gen.ManipulatorPosition tmpomposition = new Rendario.XT.Instrument.gen.ManipulatorPosition();

            // One entry is loaded per enum value, reusing one struct passed by ref, so each
            // position is copied into a new Position before the next load.
            foreach (var ap in Enum.GetValues(typeof(enManipulatorAlignPosition)).Cast<enManipulatorAlignPosition>())
            {
                ((Rendario.XT.Instrument.gen.IManipulator)OMObject).LoadPosition(ref tmpomposition, ap);

                Position position = new Position()
                {
                    X = new Length(tmpomposition.x),
                    Y = new Length(tmpomposition.y),
                    Z = new Length(tmpomposition.z),
                    R = new Angle(tmpomposition.r)
                };

                ret.Add(ap, position);
            }

            return ret;
        }

        /// <summary>
        /// Saves an alignment position for the AAVE2000
        /// </summary>
        public void SaveAlignmentPosition(ManipulatorAlignPosition alignPosition)
        {
            ((Rendario.XT.Instrument.gen.IManipulator)OMObject).SavePosition(alignPosition);
        }

        /// <summary>
        /// Returns the state of the manipulator
        /// </summary>
        public ManipulatorFunctionalityState GetState()
        {
            return (ManipulatorFunctionalityState)((Rendario.XT.Instrument.gen.IManipulator)OMObject).FunctionalityState;
        }

        /// <summary>
        /// Initializes the manipulator
        /// </summary>
        public void Initialize()
        {
            ((Rendario.XT.Instrument.gen.IManipulator)OMObject).InitializeManipulator();
        }

        /// <summary>
        /// Moves the manipulator to given absolute or relative position.
        /// </summary>
        /// <param name="pos">The position to move.</param>
        /// <param name="coordinateSystem">The manipulator to move.</param>
        /// <param name="positioningMoveMode">The positioning move mode.</param>
        public void Move(Position pos, ManipulatorCoordinateSystem coordinateSystem, PositioningMoveMode positioningMoveMode)
        {
            Rendario.XT.Instrument.gen.ManipulatorPosition newPos = new Rendario.XT.Instrument.gen.ManipulatorPosition();
            // Rotation compensation is switched off for the move and restored afterwards, also
            // when the move throws.
            bool compRotation = comprotation.ActualValue;
            if (compRotation == true)
            {
                comprotation.ActualValue = false;
            }
            int mask = 0;
            if (pos.HasX)
            {
                newPos.x = (double)pos.X;
                // Mask bits are X=1, Y=2, Z=4, R=8; for example a move of X and R only gives mask
                // 9.
                mask = mask | 1;
            }
            if (pos.HasY)
            {
                newPos.y = (double)pos.Y;
                mask = mask | 2;
            }
            if (pos.HasZ)
            {
                newPos.z = (double)pos.Z;
                mask = mask | 4;
            }
            if (pos.HasR)
            {
                newPos.r = (double)pos.R;
                mask = mask | 8;
            }
            newPos.axisMask = (enManipulatorAxisMask)mask;

            newPos.coordinateSystem = coordinateSystem;

            //only specified axes are moved
            try
            {
                if (positioningMoveMode == PositioningMoveMode.PositioningMoveRelative)
                {
                    ((Rendario.XT.Instrument.gen.IManipulator)OMObject).MoveRelative(newPos, true);
                }
                else
                {
                    ((Rendario.XT.Instrument.gen.IManipulator)OMObject).Move(newPos, true);
                }
            }
            finally
            {
                // The setting is written back only when it differs, avoiding a needless write.
                if(compRotation != comprotation.ActualValue)
                {
                    comprotation.ActualValue = compRotation;
                }
            }
        }

        /// <summary>
        /// Rotates the sample stage compucentrically around manipulator Z axis.
        /// </summary>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="positioningMoveMode">The positioning move mode.</param>
        internal void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
        {
            Rendario.XT.Instrument.gen.ManipulatorPosition newPos = new Rendario.XT.Instrument.gen.ManipulatorPosition();
            int mask = 0;

            bool compRotation = comprotation.ActualValue;
            // Compensated rotation needs compensation on, so it is forced on for the move and
            // restored after, also when the move throws.
            if (compRotation==false)
            {
                comprotation.ActualValue = true;
            }
            newPos.r = (double)rotationAngle;
            // Only the R bit (8) is set, so X, Y and Z are not commanded in the compucentric move.
            mask = mask | 8;
            newPos.axisMask = (enManipulatorAxisMask)mask;

            newPos.coordinateSystem = enManipulatorCoordinateSystem.ManipulatorCoordinateCompucentric;

            try
            {
                if (positioningMoveMode == PositioningMoveMode.PositioningMoveRelative)
                {
                    ((Rendario.XT.Instrument.gen.IManipulator)OMObject).MoveRelative(newPos, true);
                }
                else
                {
                    ((Rendario.XT.Instrument.gen.IManipulator)OMObject).Move(newPos, true);
                }
            }
            finally
            {
                if(compRotation != comprotation.ActualValue)
                {
                    comprotation.ActualValue = compRotation;
                }
            }
        }
    }
}
