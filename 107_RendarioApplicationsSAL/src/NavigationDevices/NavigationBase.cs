/*
 * Shared base for the offline navigation devices: subclasses override the virtual default
 * position, limits and axis mask, and every public INavigation member answers from those defaults.
 * Position queries and coordinate conversion return DefaultPosition whatever arguments are passed,
 * both limit queries return DefaultLimitsMin paired with DefaultLimitsMax, and SupportedAxes
 * returns DefaultMask. Moves change nothing and only raise Moved followed by MoveCompleted on the
 * calling thread.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Types;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.NavigationDevices
{
    internal abstract class NavigationBase : ObjectModelObject, INavigation
    {
        /// <summary>
        /// Each subclass reports its own device kind here.
        /// </summary>
        public abstract NavigationDevice Type { get; }
        protected virtual Position DefaultPosition
        {
            get
            {
                // BT is set in the initializer after the five-argument constructor, so the base
                // default position carries a BT value as well.
                Position defaultPosition = new Position(new Length(0), new Length(0), new Length(0), new Angle(0), new Angle(0)) { BT = new Angle(0) };
                return defaultPosition;
            }
        }

        protected virtual Position DefaultLimitsMax
        {
            get
            {
                unchecked
                {
                    // ±1 mm on the lengths and ±180° on the angles, with BT set separately to
                    // 180°.
                    Position defaultLimitsMax = new Position(new Length(1, SIPrefix.milli),
                                                             new Length(1, SIPrefix.milli),
                                                             new Length(1, SIPrefix.milli),
                                                             new Angle(180, AngleUnit.Degree),
                                                             new Angle(180, AngleUnit.Degree))
                    { BT = new Angle(180, AngleUnit.Degree) };
                    return defaultLimitsMax;
                }
            }
        }

        protected virtual Rendario.Applications.SAL.Position DefaultLimitsMin
        {
            get
            {
                unchecked
                {
                    Position defaultLimitsMin = new Position(new Length(-1, SIPrefix.milli),
                                                             new Length(-1, SIPrefix.milli),
                                                             new Length(-1, SIPrefix.milli),
                                                             new Angle(-180, AngleUnit.Degree),
                                                             new Angle(-180, AngleUnit.Degree))
                    { BT = new Angle(-180, AngleUnit.Degree) };
                    return defaultLimitsMin;
                }
            }
        }
        
        /// <summary>
        /// The base mask adds R to the five axes; BulkStageNavigation and CompustageNavigation
        /// override it with narrower masks.
        /// </summary>
        protected virtual StageAxisMask DefaultMask
        {
            get
            {
                return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.AT | StageAxisMask.BT | StageAxisMask.R;
            }
        }

        public event EventHandler Moved;
        public event EventHandler MoveCompleted;
        public StageAxisMask SupportedAxes
        {
            get
            {
                return DefaultMask;
            }
        }

        protected NavigationBase(ISessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// sourcePosition and targetSystem are ignored; the result is the subclass's
        /// DefaultPosition, rebuilt on each call in both stage classes.
        /// </summary>
        public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
        {
            return DefaultPosition;
        }

        /// <summary>
        /// coordinateSystem is ignored; min and max come from the overridable defaults, so a
        /// subclass override of either property changes both limit queries.
        /// </summary>
        public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
        {
            return new Limits<Position>(DefaultLimitsMin, DefaultLimitsMax);
        }

        public Limits<Position> GetLimitsForPosition(NavigationPosition position)
        {
            return new Limits<Position>(DefaultLimitsMin, DefaultLimitsMax);
        }

        public Position GetPosition(NavigationSystem system)
        {
            return DefaultPosition;
        }

        /// <summary>
        /// The null-conditional calls make a move with no subscribers do nothing; with subscribers
        /// both events fire synchronously before Move returns, Moved first.
        /// </summary>
        public void Move(NavigationPosition position, NavigationStrategy parameters)
        {
            Moved?.Invoke(this, new EventArgs());
            MoveCompleted?.Invoke(this, new EventArgs());
        }

        public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
        {
            Moved?.Invoke(this, new EventArgs());
            MoveCompleted?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Returns true for every coordinateSystem value.
        /// </summary>
        public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
        {
            return true;
        }
    }
}
