/*
 * Drives a MultiGIS nozzle as a retractable device. It reports and waits for nozzle states in the
 * SAL NeedleState vocabulary, moves to named positions, and reads, sets and saves needle
 * coordinates. Two private converters translate between MultiGisNozzleState and NeedleState in
 * both directions, and WaitForState uses one on the way in and the other on the way out. Members
 * reach the device through IMultiGisNozzle, IMultiGisNozzle2 or IMultiGisNozzle3, so what works
 * depends on which of these the object implements. The coordinate and save calls pass SALException
 * through unchanged and log and wrap COMException.
 */
namespace Rendario.Applications.SAL.GasInjection
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Rendario.Applications.SAL;
    using Rendario.Applications.SAL.RetractableDevices;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;
    using Rendario.XT.Common.gen;
    using Rendario.XT.Instrument.gen;
    using System.Linq;
    using RetractableDevice = Rendario.Applications.SAL.RetractableDevices.RetractableDevice;
    using RetractableDeviceState = Rendario.XT.Instrument.gen.RetractableDeviceState;

    /// <summary>
    /// Specialises RetractableDevice, supplying "MGIS" through DeviceTypeString and adding the
    /// MultiGIS position and coordinate calls.
    /// </summary>
    internal class OMObjectMultiGisNozzle : RetractableDevice
    {
        private const int SERVER_E_TIMEOUT = -2147219391; //"Request has timed out." exception

        public OMObjectMultiGisNozzle(ISessionInformation sessionInfo, string objectModelName)
            : base(sessionInfo, objectModelName)
        {
        }

        /// <summary>
        /// Event that is fired on changes of the GIS needle state
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<Rendario.Common.Metadata.NeedleState>> OnStateChanged;

        /// <summary>
        /// Internal event handler for MultiGIS events that are received
        /// </summary>
        private void MultigisNozzleOnOnStateChanged(RetractableDeviceState state)
        {
            // The device's state argument is ignored, and the handler reads the current state
            // again through GetState. Subscribers therefore get the state at the time of handling,
            // and an unmapped state throws SALGasInjectionException out of the handler. The ?.
            // skips the call when nobody is subscribed.
            OnStateChanged?.Invoke(this, new Rendario.EventArgs<Rendario.Common.Metadata.NeedleState>(GetState()));
        }

        /// <summary>
        /// Method that returns the value of the NeedleState attribute.
        /// </summary>
        /// <returns>The value of the NeedleState attribute.</returns>
        public NeedleState GetState()
        {
            // Reads the live nozzle state on each call. States outside the eight that
            // ConvertMultiGisToGisNeedleState maps throw rather than returning a default.
            var state = ((Rendario.XT.Instrument.gen.IMultiGisNozzle)OMObject).NozzleState;
            return ConvertMultiGisToGisNeedleState(state);
        }

        /// <summary>
        /// MultiGIS only. Prepared to be used for GIS needles in the future.
        /// Returns the actual position name set during the last movement
        /// </summary>
        public string PositionName
        {
            get
            {
                // Needs the object to implement IMultiGisNozzle2, which AreMgisPositionsAvailable
                // checks.
                var multiGisNozzle = GetOMObject<IMultiGisNozzle2>();
                return multiGisNozzle.CurrentNozzlePosition;
            }
        }

        /// <summary>
        /// Getter for the collection holding all available mgis positions
        /// </summary>
        public List<string> PositionNames
            => (from string position in GetOMObject<IMultiGisNozzle2>().GetNozzlePositions() select position).ToList();

        /// <summary>
        /// Move to position 
        /// <para>Go to one of the already taught positions. The position is remembered in the socket.</para>
        /// </summary>
        public void MoveToNozzlePosition(string positionName)
        {
            // Moving by name needs IMultiGisNozzle3, while inserting by name and listing positions
            // need only IMultiGisNozzle2.
            var multiGisNozzle = GetOMObject<IMultiGisNozzle3>();
            multiGisNozzle.MoveToNozzlePosition(positionName);
        }

        /// <summary>
        /// Insert to position
        /// Go to insert position of one of the already taught positions. The position is remembered in the socket.
        /// </summary>
        public void InsertToPosition(string positionName)
        {
            var multiGisNozzle = GetOMObject<IMultiGisNozzle2>();
            multiGisNozzle.InsertToNozzlePosition(positionName);
        }

        /// <summary>
        /// Name of this type of retractable device
        /// </summary>
        protected override string DeviceTypeString => "MGIS";

        /// <summary>
        /// Converts MultiGIS needle state to value expected by GIS
        /// </summary>
        /// <param name="state">MultiGIS needle state</param>
        /// <returns>Converted GIS state</returns>
        private NeedleState ConvertMultiGisToGisNeedleState(MultiGisNozzleState state)
        {
            // Each of the eight MultiGIS states maps to exactly one NeedleState, and
            // ConvertGisToMultiGisNeedleState holds the reverse pairs; for example,
            // NamedPositionDefined pairs with Extended. A state added to one switch must be added
            // to the other or WaitForState fails on it. Anything unmatched falls through to the
            // throw.
            switch (state)
            {
                case MultiGisNozzleState.InPositionNamed:
                    return NeedleState.RetractedNamedPositionIsReady;
                case MultiGisNozzleState.InPositionDefinedByUser:
                    return NeedleState.RetractedFreePositionIsReady;
                case MultiGisNozzleState.ToPositionNamed:
                    return NeedleState.RetractingToNamedPosition;
                case MultiGisNozzleState.NamedPositionDefined:
                    return NeedleState.Extended;
                case MultiGisNozzleState.ToPositionDefinedByUser:
                    return NeedleState.RetractingToFreePosition;
                case MultiGisNozzleState.InMaintenancePosition:
                    return NeedleState.InMaintenancePosition;
                case MultiGisNozzleState.ToMaintenancePosition:
                    return NeedleState.ToMaintenancePosition;
                case MultiGisNozzleState.HomingShutter:
                    return NeedleState.ReferencingShutter;
            }
            throw new SALGasInjectionException(string.Format("Unsupported MultiGIS nozzle state '{0}'", state.ToString()));
        }

        /// <summary>
        /// Converts GIS needle state to value expected by MultiGIS
        /// </summary>
        /// <param name="state">GIS needle state</param>
        /// <returns>Converted MultiGIS state</returns>
        private MultiGisNozzleState ConvertGisToMultiGisNeedleState(NeedleState state)
        {
            // Inverse of ConvertMultiGisToGisNeedleState, pair for pair; for example,
            // RetractingToFreePosition becomes ToPositionDefinedByUser.
            switch (state)
            {
                case NeedleState.ToMaintenancePosition:
                    return MultiGisNozzleState.ToMaintenancePosition;
                case NeedleState.InMaintenancePosition:
                    return MultiGisNozzleState.InMaintenancePosition;
                case NeedleState.ReferencingShutter:
                    return MultiGisNozzleState.HomingShutter;
                case NeedleState.RetractedNamedPositionIsReady:
                    return MultiGisNozzleState.InPositionNamed;
                case NeedleState.RetractedFreePositionIsReady:
                    return MultiGisNozzleState.InPositionDefinedByUser;
                case NeedleState.RetractingToNamedPosition:
                    return MultiGisNozzleState.ToPositionNamed;
                case NeedleState.RetractingToFreePosition:
                    return MultiGisNozzleState.ToPositionDefinedByUser;
                case NeedleState.Extended:
                    return MultiGisNozzleState.NamedPositionDefined;
            }
            throw new SALGasInjectionException(string.Format("Unsupported GIS needle state '{0}'", state.ToString()));
        }

        /// <summary>
        /// Waits <paramref name="timeout"/> milliseconds for the specified <paramref name="state"/>. If timeout reached,
        /// the actual state is returned.
        /// </summary>
        /// <param name="state">Expected MultiGIS needle state.</param>
        /// <param name="timeout">Timeout in milliseconds.</param>
        /// <returns>Returns the last known MultiGIS needle state after the wait process has been completed.</returns>
        /// <exception cref="SALGasInjectionException">Waiting failed.</exception>
        public NeedleState WaitForState(NeedleState state, int timeout)
        {
            var multiGisNeedle = (IMultiGisNozzle)OMObject;
            
            try
            {
                // The requested state is translated down before the device wait, and the state the
                // device returns is translated back up. On timeout that returned state may differ
                // from the request, and if it has no mapping the conversion throws inside the try
                // and is wrapped like a device error. An unsupported requested state is wrapped
                // the same way.
                var mgisState = multiGisNeedle.WaitForNozzleState(ConvertGisToMultiGisNeedleState(state), timeout);
                return ConvertMultiGisToGisNeedleState(mgisState);
            }
            catch (Exception exception)
            {
                // The message embeds exception.ToString(), so it carries the inner stack trace,
                // whereas the other wrappers here use only Message. The name comes from casting
                // the nozzle to RendarioObjectmodelObject through object.
                throw new SALGasInjectionException(String.Format("Wait for state {0} failed for MultiGIS nozzle = {1}: {2}",
                    state.ToString(), ((RendarioObjectmodelObject)(object)multiGisNeedle).Name, exception.ToString()), exception);
            }
        }

        public bool AreMgisPositionsAvailable
        {
            get
            {
                // Returns true only when the object implements IMultiGisNozzle2, the interface
                // used by PositionName, PositionNames, InsertToPosition, SaveNeedlePosition and
                // the coordinate setters.
                if (OMObject is IMultiGisNozzle2)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each of the three coordinate properties is tied to one coordinate system. Reading
        /// queries the device, and assigning moves the needle on all axes and blocks as
        /// MoveMultiGisNeedleToCoordinates does.
        /// </summary>
        public MultiGisNeedleCoordinates NeedlePositionCoordinatesRaw
        {
            get { return GetMultiGisNeedleCoordinates(MultiGisNozzleCoordinateSystem.Raw); }
            set { MoveMultiGisNeedleToCoordinates(value, MultiGisNozzleCoordinateSystem.Raw); }
        }

        public MultiGisNeedleCoordinates NeedlePositionCoordinatesEBeam
        {
            get { return GetMultiGisNeedleCoordinates(MultiGisNozzleCoordinateSystem.EbeamBased); }
            set { MoveMultiGisNeedleToCoordinates(value, MultiGisNozzleCoordinateSystem.EbeamBased); }
        }

        public MultiGisNeedleCoordinates NeedlePositionCoordinatesIBeam
        {
            get { return GetMultiGisNeedleCoordinates(MultiGisNozzleCoordinateSystem.IbeamBased); }
            set { MoveMultiGisNeedleToCoordinates(value, MultiGisNozzleCoordinateSystem.IbeamBased); }
        }

        private MultiGisNeedleCoordinates GetMultiGisNeedleCoordinates(MultiGisNozzleCoordinateSystem requestedCoordinateSystem)
        {
            try
            {
                var multiGisNozzle = (IMultiGisNozzle)OMObject;
                // The device's x, y and z numbers go unchanged into Length values, with no scaling
                // here.
                var actualPosition = multiGisNozzle.GetPosition(requestedCoordinateSystem);

                return new MultiGisNeedleCoordinates(
                    new Length(actualPosition.x),
                    new Length(actualPosition.y),
                    new Length(actualPosition.z));
            }
            catch (SALException)
            {
                // SALException is caught first and rethrown so that errors already in SAL form are
                // not wrapped again. The COMException branch logs and wraps, and any other
                // exception type propagates unchanged.
                throw;
            }
            catch (COMException exception)
            {
                var salException = new SALGasInjectionException("Cannot actual position name for the MultiChem. The following error occurred:" + exception.Message, exception);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        private void MoveMultiGisNeedleToCoordinates(MultiGisNeedleCoordinates requestedCoordinates, MultiGisNozzleCoordinateSystem requestedCoordinateSystem)
        {
            try
            {
                // This cast needs IMultiGisNozzle2. An InvalidCastException is neither a
                // SALException nor a COMException, so it would propagate unwrapped.
                var multiGisNozzle = (IMultiGisNozzle2)OMObject;

                // AllAxes applies x, y and z together, so these setters cannot move a single axis
                // alone.
                multiGisNozzle.SetPosition(new MultiGisNozzlePosition
                {
                    x = requestedCoordinates.X.Value,
                    y = requestedCoordinates.Y.Value,
                    z = requestedCoordinates.Z.Value,
                    axisMask = MultiGisNozzleAxisMask.AllAxes,
                    coordinateSystem = requestedCoordinateSystem
                });

                // Blocks the calling thread for a fixed 5000 ms after SetPosition returns, so
                // every coordinate assignment takes at least five seconds however short the move.
                Thread.Sleep(5000);

            }
            catch (SALException)
            {
                throw;
            }
            catch (COMException exception)
            {
                var salException = new SALGasInjectionException("Cannot move needle to {value} for the MultiChem. The following error occurred:" + exception.Message, exception);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        public void SaveNeedlePosition(string positionName)
        {
            try
            {
                var multiGisNozzle = (IMultiGisNozzle2)OMObject;
                // Stores the nozzle's current position under positionName. Only COM errors are
                // logged and wrapped.
                multiGisNozzle.SaveNozzlePosition(positionName);
            }
            catch (SALException)
            {
                throw;
            }
            catch (COMException exception)
            {
                var salException = new SALGasInjectionException("Cannot save current needle position as insert position for the MultiChem. The following error occurred:" + exception.Message, exception);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }
    }
}
