using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.NavigationDevices
{
    /// <summary>
    /// Provides methods and properties for accessing and changing navigation system of the Compustage.
    /// </summary>
    public class CompustageNavigation : ICompustageNavigation, INavigation
    {
        /// <summary>
        /// Session and object-model path are not stored; the compustage shares its path with the
        /// retractable compustage.
        /// </summary>
        public CompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
        {

        }

        /// <summary>
        /// Placeholder device: apart from Type and IsAvailable, every member throws
        /// NotSupportedException, whatever the doc comments below say.
        /// </summary>
        public bool IsLinked => throw new NotSupportedException();

        /// <summary>
        /// Must match the Compustage key in NavigationDevices.
        /// </summary>
        public NavigationDevice Type => NavigationDevice.Compustage;

        /// <summary>
        /// Always false, so this device never appears in AvailableDevices.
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

        public CompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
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
            // Throws instead of returning a range.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the specified coordinate.
        /// </summary>
        /// <param name="system">NavigationSystem property determines what coordinate to get.</param>
        /// <returns>Instance of the Position struct <see cref="Position"/></returns>
        public Position GetPosition(NavigationSystem system)
        {
            // No position can be read; callers must check IsAvailable first.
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
            // No motion happens; the call throws before reading either argument.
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
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stop throws too, so it cannot be used as a harmless no-op.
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

        /// <summary>
        /// Homing is unsupported for every mask, including an empty one.
        /// </summary>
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
