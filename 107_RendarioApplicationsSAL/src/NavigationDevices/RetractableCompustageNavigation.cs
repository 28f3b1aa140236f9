/*
 * Describes a retractable compustage navigation device on top of NavigationBase. It supplies
 * default position, limits and axis mask through overrides, and keeps lock and homed axes as plain
 * mask fields that set calls replace and get calls return. Homing only records the mask passed in,
 * without moving anything.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;
using Rendario.Common.Quantities;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.NavigationDevices
{
    class RetractableCompustageNavigation : NavigationBase, IRetractableCompustageNavigation
    {
        /// <summary>
        /// Both masks start as the enum's zero value and change only through SetLockAxes and
        /// HomeAxes.
        /// </summary>
        StageAxisMask lockAxisMask;
        StageAxisMask homeAxisMask;

        public bool IsLinked { get { return true; } }


        /// <summary>
        /// A new Position is returned on each read, so changing it cannot alter the default.
        /// </summary>
        protected override Position DefaultPosition
        {
            get
            {
                return new Position
                {
                    X = new Length(0),
                    Y = new Length(0),
                    Z = new Length(0),
                    AT = new Angle(0),
                    BT  = new Angle(0)
                };
            }
        }

        /// <summary>
        /// Linear axes reach 1 mm and both tilts 180 degrees; DefaultLimitsMin mirrors these
        /// values.
        /// </summary>
        protected override Position DefaultLimitsMax
        {
            get
            {
                return new Position
                {
                    X = new Length(1, SIPrefix.milli),
                    Y = new Length(1, SIPrefix.milli),
                    Z = new Length(1, SIPrefix.milli),
                    AT = new Angle(180, AngleUnit.degree),
                    BT = new Angle(180, AngleUnit.degree)
                };
            }
        }

        /// <summary>
        /// AT and BT minimums mirror their maximums, so each tilt range spans -180 to 180
        /// degrees.
        /// </summary>
        protected override Position DefaultLimitsMin
        {
            get
            {
                return new Position
                {
                    X = new Length(-1, SIPrefix.milli),
                    Y = new Length(-1, SIPrefix.milli),
                    Z = new Length(-1, SIPrefix.milli),
                    AT = new Angle(-180, AngleUnit.degree),
                    BT = new Angle(-180, AngleUnit.degree)
                };
            }
        }

        /// <summary>
        /// X, Y, A, AT and BT are set; Z and B are not, although Z has limits.
        /// </summary>
        protected override StageAxisMask DefaultMask
        {
            get
            {
                return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.A | StageAxisMask.AT |  StageAxisMask.BT;
            }
        }

        public override NavigationDevice Type
        {
            get
            {
                return NavigationDevice.RetractableCompustage;
            }
        }

        public RetractableCompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
            : base(sessionInfo, navigationOMName )
        {
        }

        public void LinkZToElectronWorkingDistance()
        {
            //do nothing
        }

        public void Stop()
        {
            //do nothing
        }

        /// <summary>
        /// viewType is ignored, and a new strategy is returned on every call.
        /// </summary>
        public RetractableCompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            return new RetractableCompustageNavigationStrategy();
        }

        /// <summary>
        /// Replaces the previous lock mask entirely rather than merging with it.
        /// </summary>
        public void SetLockAxes(StageAxisMask mask)
        {
            lockAxisMask = mask;
        }

        public StageAxisMask GetLockAxes()
        {
            return lockAxisMask;
        }

        public StageAxisMask GetHomedAxes()
        {
            return homeAxisMask;
        }

        /// <summary>
        /// This set includes B and excludes AT, so it differs from DefaultMask.
        /// </summary>
        public StageAxisMask GetHomeableAxes()
        {
            return StageAxisMask.X |
                    StageAxisMask.Y |
                    StageAxisMask.B |
                    StageAxisMask.BT |
                    StageAxisMask.A;
        }

        /// <summary>
        /// Replaces the homed set rather than adding to it: HomeAxes(X) followed by HomeAxes(Y)
        /// leaves GetHomedAxes returning only Y. The mask is not limited to GetHomeableAxes.
        /// </summary>
        public void HomeAxes(StageAxisMask mask)
        {
            homeAxisMask = mask;
        }
    }
}
