/*
 * Offline compustage that serves fixed defaults through the NavigationBase overrides and keeps
 * lock and homing masks in memory. Its default position and limits are built with object
 * initializers that set only X, Y, Z and AT, leaving every other Position member as the
 * parameterless constructor gives it. Stop and LinkZToElectronWorkingDistance are empty, IsLinked
 * is always true, and moves inherited from the base never change the reported position.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.NavigationDevices
{
    /// <summary>
    /// Offline compustage. Its DefaultMask, its positions and GetHomeableAxes all use
    /// X, Y, Z and AT, so the supported axes and the homeable axes agree.
    /// </summary>
    internal class CompustageNavigation : NavigationBase, ICompustageNavigation
    {
        /// <summary>
        /// Reflects only the last SetLockAxes call; it starts at the enum's default value and is
        /// not consulted when moving.
        /// </summary>
        private StageAxisMask lockAxisMask;
        /// <summary>
        /// Set only by HomeAxes; before the first call GetHomedAxes returns the enum's default
        /// value.
        /// </summary>
        private StageAxisMask homeAxisMask;

        protected override Position DefaultPosition
        {
            get
            {
                // Built on every read, so each call to GetPosition or ConvertCoordinate receives a
                // newly built value with zero X, Y, Z and AT.
                Position defaultPosition = new Position
                {
                    X = new Length(0),
                    Y = new Length(0),
                    Z = new Length(0),
                    AT = new Angle(0)
                };
                return defaultPosition;
            }
        }

        protected override Position DefaultLimitsMax
        {
            get
            {
                unchecked
                {
                    // Limits are ±1 mm on X, Y and Z and ±180° on AT; no BT limit is set
                    // because BT is not in the supported mask.
                    Position defaultLimitsMax = new Position
                    {
                        X = new Length(1, SIPrefix.milli),
                        Y = new Length(1, SIPrefix.milli),
                        Z = new Length(1, SIPrefix.milli),
                        AT = new Angle(180, AngleUnit.Degree)
                    };
                    return defaultLimitsMax;
                }
            }
        }

        protected override Position DefaultLimitsMin
        {
            get
            {
                unchecked
                {
                    // Mirrors DefaultLimitsMax with negated values, giving a symmetric range
                    // around the zero default position.
                    Position defaultLimitsMin = new Position
                    {
                        X = new Length(-1, SIPrefix.milli),
                        Y = new Length(-1, SIPrefix.milli),
                        Z = new Length(-1, SIPrefix.milli),
                        AT = new Angle(-180, AngleUnit.Degree)
                    };
                    return defaultLimitsMin;
                }
            }
        }

        protected override StageAxisMask DefaultMask
        {
            get
            {
                // Also returned as SupportedAxes by the base class; R is not included, unlike the
                // base default.
                return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.AT;
            }
        }

        public override NavigationDevice Type
        {
            get
            {
                return NavigationDevice.Compustage;
            }
        }

        public bool IsLinked
        {
            get
            {
                return true;
            }
        }

        public CompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
                : base(sessionInfo, navigationOMName)
        {
        }

        public void LinkZToElectronWorkingDistance()
        {
        }

        public void Stop()
        {
        }

        /// <summary>
        /// viewType is ignored and each call returns a newly created default strategy.
        /// </summary>
        public CompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            return new CompustageNavigationStrategy();
        }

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

        public StageAxisMask GetHomeableAxes()
        {
            return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.AT;
        }

        /// <summary>
        /// Overwrites the stored mask, so homing X and then Y reports only Y as homed.
        /// </summary>
        public void HomeAxes(StageAxisMask mask)
        {
            homeAxisMask = mask;
        }
    }
}
