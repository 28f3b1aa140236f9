using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.NavigationDevices
{
    /// <summary>
    /// Provides methods and properties for accessing and changing navigation system of the Retractable Compustage.
    /// </summary>
    public class RetractableCompustageNavigation : IRetractableCompustageNavigation, INavigation
    {
        /// <summary>
        /// Arguments are not stored; the object-model path is the same one the compustage uses.
        /// </summary>
        public RetractableCompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
        {

        }

        /// <summary>
        /// Placeholder device: apart from Type and IsAvailable, every member throws
        /// NotSupportedException.
        /// </summary>
        public bool IsLinked => throw new NotSupportedException();

        /// <summary>
        /// Must match the RetractableCompustage key in NavigationDevices.
        /// </summary>
        public NavigationDevice Type => NavigationDevice.RetractableCompustage;

        /// <summary>
        /// Always false, so AvailableDevices never lists this device.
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

        public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
        {
            throw new NotSupportedException();
        }

        public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a retractable-specific strategy type but throws like the rest.
        /// </summary>
        public RetractableCompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the range of the specified coordinate.
        /// </summary>
        /// <param name="position">Position property determines what coordinate to get the range of.</param>
        /// <returns>Instance of the Range struct. <see cref="Range"/></returns>
        public Limits<Position> GetLimitsForPosition(NavigationPosition position)
        {
            // Throws instead of returning the range described above.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the specified coordinate.
        /// </summary>
        /// <param name="system">NavigationSystem property determines what coordinate to get.</param>
        /// <returns>Instance of the Position struct <see cref="Position"/></returns>
        public Position GetPosition(NavigationSystem system)
        {
            // Throws instead of returning a position.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Couples Z offset of the Compustage to the position of the working distance.
        /// </summary>
        public void LinkZToElectronWorkingDistance()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Moves the Compustage to the specified position.
        /// </summary>
        /// <param name="position">Position property specifies the position to move to.</param>
        /// <param name="parameters">A NavigationStrategy object that holds aplicable navigation strategy parameters.</param>
        public void Move(NavigationPosition position, NavigationStrategy parameters)
        {
            // Throws without moving; both arguments are ignored.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Moves the Compustage by the specified offset from its current position.
        /// </summary>
        /// <param name="offset">Offset property specifies returns positive or negative offset which will
        /// be added to with the current position.</param>
        /// <param name="parameters">A NavigationStrategy object that holds aplicable navigation strategy parameters.</param>
        public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
        {
            // Throws without moving; the offset is not applied.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws, so callers cannot rely on it to halt motion.
        /// </summary>
        public void Stop()
        {
            throw new NotSupportedException();
        }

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

        /// <summary>
        /// Throws instead of answering false for unknown systems.
        /// </summary>
        public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
        {
            throw new NotSupportedException();
        }
    }
}
