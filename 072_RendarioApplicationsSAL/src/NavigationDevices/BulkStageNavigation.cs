/*
 * Implements bulk stage navigation as a device that reports itself unavailable. Type and
 * IsAvailable return fixed values, and every other property and method throws
 * NotSupportedException. The constructor arguments are discarded and no state is kept. The Moved
 * and MoveCompleted events are declared but never raised here, so subscribing succeeds but yields
 * no notifications.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.NavigationDevices.PositionValidation;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Servers.Gen;
using Type = Rendario.XT.Instrument.gen.Type;

namespace Rendario.Applications.SAL.NavigationDevices
{
    /// <summary>
    /// Provides methods and properties for accessing and changing navigation system of the bulk stage.
    /// </summary>
    public class BulkStageNavigation : IBulkStageNavigation, INavigation
    {
        /// <summary>
        /// The session, object model name and tool samples that NavigationDevices hands in are not
        /// stored.
        /// </summary>
        public BulkStageNavigation(ISessionInformation sessionInfo, string navigationOMName, ToolSamples toolSamples)
        {
        }

        public bool IsLinked => throw new NotSupportedException();

        /// <summary>
        /// This value is fixed to BulkStage, the key under which NavigationDevices stores this
        /// instance, and it can be read without an exception.
        /// </summary>
        public NavigationDevice Type => NavigationDevice.BulkStage;

        /// <summary>
        /// Because this is always false, NavigationDevices.AvailableDevices never yields BulkStage
        /// for this implementation.
        /// </summary>
        public bool IsAvailable => false;

        public StageAxisMask SupportedAxes => throw new NotSupportedException();

        /// <summary>
        /// Move notification event. This event notifies clients about the current position while stage is moving.
        /// </summary>
        public event EventHandler Moved;

        /// <summary>
        /// Move completed notification event. This event notifies clients that stage is stopped moving.
        /// </summary>
        public event EventHandler MoveCompleted;

        /// <summary>
        /// Coordinate conversion, limits and position queries all throw, so this device never
        /// returns a coordinate.
        /// </summary>
        public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
        {
            throw new NotSupportedException();
        }

        public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
        {
            throw new NotSupportedException();
        }

        public BulkStageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            throw new NotSupportedException();
        }

        public Limits<Position> GetLimitsForPosition(NavigationPosition position)
        {
            throw new NotSupportedException();
        }

        public Position GetPosition(NavigationSystem system)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stop throws as well, so it cannot be used to halt this device.
        /// </summary>
        public void Stop()
        {
            throw new NotSupportedException();
        }

        public void GoToCoincidenceFromEucentric(StageNavigationViewType viewType)
        {
            throw new NotSupportedException();
        }

        public void LinkZToElectronWorkingDistance()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Neither absolute nor relative moves run, whatever strategy is passed, and no move event
        /// fires.
        /// </summary>
        public void Move(NavigationPosition position, NavigationStrategy parameters)
        {
            throw new NotSupportedException();
        }

        public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
        {
            throw new NotSupportedException();
        }

        public void Unlink()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Axis locking, the homed and homeable queries and HomeAxes all throw for any mask,
        /// including an empty one.
        /// </summary>
        public void SetLockAxes(StageAxisMask mask)
        {
            throw new NotSupportedException();
        }

        public StageAxisMask GetLockAxes()
        {
            throw new NotSupportedException();
        }

        public StageAxisMask GetHomedAxes()
        {
            throw new NotSupportedException();
        }

        public StageAxisMask GetHomeableAxes()
        {
            throw new NotSupportedException();
        }

        public void HomeAxes(StageAxisMask mask)
        {
            throw new NotSupportedException();
        }

        public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
        {
            throw new NotSupportedException();
        }
    }
}
