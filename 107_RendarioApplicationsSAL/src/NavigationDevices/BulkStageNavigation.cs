/*
 * Offline bulk stage that serves fixed defaults through the NavigationBase overrides and keeps
 * lock and homing masks in memory. Its supported and homeable axes are both X, Y, Z, AT and BT,
 * and its positions use the five-argument Position constructor without the extra BT initializer
 * the base class adds. Stop, linking and unlinking are empty, and moves inherited from
 * NavigationBase never change the reported position.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SpecimenExchange;
using Rendario.Common.Quantities;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.NavigationDevices
{
    internal class BulkStageNavigation : NavigationBase, IBulkStageNavigation
    {
        /// <summary>
        /// Holds exactly what SetLockAxes last stored; it starts at the enum's default value and
        /// nothing here blocks motion on locked axes.
        /// </summary>
        private StageAxisMask lockAxisMask;
        /// <summary>
        /// Written only by HomeAxes, so GetHomedAxes returns the enum's default value until
        /// HomeAxes is first called.
        /// </summary>
        private StageAxisMask homeAxisMask;
        private readonly ToolSamples ToolSamples;

        protected override Position DefaultPosition
        {
            get
            {
                Position defaultPosition = new Position(new Length(0), new Length(0), new Length(0), new Angle(0), new Angle(0));
                return defaultPosition;
            }
        }

        /// <summary>
        /// Limits are ±1 mm on the three lengths and ±180° on the two angles; the base limit
        /// queries pair this with DefaultLimitsMin.
        /// </summary>
        protected override Position DefaultLimitsMax
        {
            get
            {
                unchecked
                {
                    Position defaultLimitsMax = new Position(new Length(1, SIPrefix.milli),
                                                             new Length(1, SIPrefix.milli),
                                                             new Length(1, SIPrefix.milli),
                                                             new Angle(180, AngleUnit.Degree),
                                                             new Angle(180, AngleUnit.Degree));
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
                    Position defaultLimitsMin = new Position(new Length(-1, SIPrefix.milli),
                                                             new Length(-1, SIPrefix.milli),
                                                             new Length(-1, SIPrefix.milli),
                                                             new Angle(-180, AngleUnit.Degree),
                                                             new Angle(-180, AngleUnit.Degree));
                    return defaultLimitsMin;
                }
            }
        }

        /// <summary>
        /// Becomes SupportedAxes through NavigationBase and equals GetHomeableAxes, so every
        /// supported axis can be homed.
        /// </summary>
        protected override StageAxisMask DefaultMask
        {
            get
            {
                return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.AT | StageAxisMask.BT;
            }
        }

        public override NavigationDevice Type
        {
            get
            {
                return NavigationDevice.Stage;
            }
        }

        /// <summary>
        /// Always true, whatever Unlink or LinkZToElectronWorkingDistance was called.
        /// </summary>
        public bool IsLinked
        {
            get
            {
                return true;
            }
        }

        public BulkStageNavigation(ISessionInformation sessionInfo, string navigationOMName, ToolSamples toolSamples)
                : base(sessionInfo, navigationOMName)
        {
            ToolSamples = toolSamples;
        }

        #region methods

        public void Stop()
        {
        }

        public void GoToCoincidenceFromEucentric(StageNavigationViewType viewType)
        {
        }

        public void LinkZToElectronWorkingDistance()
        {
        }

        public void Unlink()
        {
        }

        /// <summary>
        /// A new default strategy is created on each call and viewType is not consulted.
        /// </summary>
        public BulkStageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
        {
            return new BulkStageNavigationStrategy();
        }

        #endregion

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
            return StageAxisMask.X | StageAxisMask.Y | StageAxisMask.Z | StageAxisMask.AT | StageAxisMask.BT;
        }

        /// <summary>
        /// Replaces rather than merges the mask: HomeAxes(X) followed by HomeAxes(Y) leaves only Y
        /// reported as homed.
        /// </summary>
        public void HomeAxes(StageAxisMask mask)
        {
            homeAxisMask = mask;
        }
    }
}
