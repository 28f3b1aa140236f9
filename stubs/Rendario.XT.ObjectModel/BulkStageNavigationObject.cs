// Stands in for the bulk stage navigation of the xT server's object model (Instrument.Positioning.BulkStage): one
// object that is the navigation, its restrictions, the bulk stage navigation and the bulk stage device. It holds the
// stage's raw coordinates and the axes it drives; a move takes every axis that the target's mask names to its value
// (an offset move adds it), and a new move strategy holds what it is given. It knows the raw coordinate system alone,
// as seen from any view; whatever the stage cannot do here is not supported.
using System;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class BulkStageNavigationObject : Navigation, INavigationRestrictions, IBulkStageNavigation, IBulkStageDevice
    {
        private Coordinates position;

        public BulkStageNavigationObject(CoordinateMask supportedAxes)
        {
            SupportedAxes = supportedAxes;
        }

        public Coordinates Current => position;

        public CoordinateMask SupportedAxes { get; }

        public CoordinateSystemType[] SupportedCoordinateSystems => new[] { CoordinateSystemType.Raw };

        public Coordinates GetCurrentPosition(NavigationViewType forBeam, CoordinateSystemType coordinateSystem)
        {
            RawOnly(coordinateSystem);
            return position;
        }

        public void Move(ref MoveParameters Target, IMoveStrategy strategy) => Take(Target, false);

        public void MoveByOffset(ref MoveParameters targetOffset, IMoveStrategy strategy) => Take(targetOffset, true);

        public IMoveStrategy CreateDefaultMoveStrategy(NavigationViewType forView) => new MoveStrategy();

        public Coordinates GetCurrentPositionFromHardware(NavigationViewType forBeam, CoordinateSystemType coordinateSystem) => GetCurrentPosition(forBeam, coordinateSystem);

        public void Stop() { }

        private void Take(MoveParameters target, bool offset)
        {
            RawOnly(target.Coordinates);
            if ((target.mask & ~SupportedAxes) != 0)
            {
                throw new NotSupportedException($"The stage does not drive the axes {target.mask & ~SupportedAxes}");
            }

            var next = position;
            Take(target.mask, CoordinateMask.X, target.toPosition.x, offset, ref next.x);
            Take(target.mask, CoordinateMask.Y, target.toPosition.y, offset, ref next.y);
            Take(target.mask, CoordinateMask.Z, target.toPosition.z, offset, ref next.z);
            Take(target.mask, CoordinateMask.RX, target.toPosition.rx, offset, ref next.rx);
            Take(target.mask, CoordinateMask.RY, target.toPosition.ry, offset, ref next.ry);
            Take(target.mask, CoordinateMask.R, target.toPosition.rz, offset, ref next.rz);
            position = next;
        }

        private static void Take(CoordinateMask mask, CoordinateMask axis, double value, bool offset, ref double axisValue)
        {
            if ((mask & axis) != 0)
            {
                axisValue = offset ? axisValue + value : value;
            }
        }

        private static void RawOnly(CoordinateSystemType system)
        {
            if (system != CoordinateSystemType.Raw)
            {
                throw new NotSupportedException($"The stage holds no coordinate system {system}");
            }
        }

        public void StartJogging(ref JogParameters velocity, IJoggingStrategy strategy) => throw new NotSupportedException();
        public void StopJogging() => throw new NotSupportedException();
        public Coordinates ConvertPositionToCoordinates(ref ConvertPositionParameters @params) => throw new NotSupportedException();
        public IJoggingStrategy CreateDefaultJoggingStrategy(NavigationViewType forView) => throw new NotSupportedException();
        public StagePositionRestriction GetRestriction(string restricitonName) => throw new NotSupportedException();
        public AllowedPositionRange GetLimitsForCurrentPosition() => throw new NotSupportedException();
        public AllowedPositionRange GetLimitsForPosition(StagePosition position) => throw new NotSupportedException();
        public bool IsTransitionAllowed(StagePosition from, MoveParameters to, IMoveStrategy moveStrategy, out StagePosition closestAllowedPosition) => throw new NotSupportedException();
        public StagePositionRestriction CreateRestriction(string restrictionName, IRestrictionGeometry Geometry) => throw new NotSupportedException();
        public LinkingZtoWorkingDistanceState GetLinkingState() => throw new NotSupportedException();
        public void LinkZToWorkingDistance(NavigationViewType forView) => throw new NotSupportedException();
        public bool GetLinkingAllowed() => throw new NotSupportedException();
        public Coordinates ConvertPositionToCoordinates(ref ConvertPositionParameters @params, string fromSample, string ToSample) => throw new NotSupportedException();
        public double GetEucentricDistance(Coordinates onPosition, CoordinateSystemType System, NavigationViewType forView) => throw new NotSupportedException();
        public void GoToCoincidencePoint(double currentWD, NavigationViewType forView) => throw new NotSupportedException();
        public void Unlink() => throw new NotSupportedException();
        public StageDescriptionType GetStageDetails() => throw new NotSupportedException();
        public void AcknowledgeTouchAlarm() => throw new NotSupportedException();
        public CoordinateMask GetHomedAxes() => throw new NotSupportedException();
        public CoordinateMask GetHomeableAxes() => throw new NotSupportedException();
        public void HomeAxes(CoordinateMask mask) => throw new NotSupportedException();
        public CoordinateMask GetLockedAxes() => throw new NotSupportedException();
        public void SetLockedAxes(CoordinateMask lockedAxes) => throw new NotSupportedException();

        private class MoveStrategy : IBulkStageMoveStrategy
        {
            public bool BlankEBeamDuringMove { get; set; }
            public bool BlankIBeamDuringMove { get; set; }
            public bool CompensatePrecisionUsingBeamShift { get; set; }
            public LimitsEvaluationStrategy LimitsEvaluationStrategy { get; set; }
            public bool ResetBeamShiftToZero { get; set; }
            public bool RestartEBeamImagingFilters { get; set; }
            public bool RestartIBeamImagingFilters { get; set; }
            public bool CompucentricRotationWithAxisR { get; set; }
            public bool CompucentricRotationWithAxisT { get; set; }
            public string ToSample { get; set; }
            public bool LimitMoveLengthForInsertableDevices { get; set; }
            public bool AdjustWorkingDistanceWithZMoves { get; set; }
            public bool CompensatePrecisionUsingBacklashMoves { get; set; }
            public bool UseZYLink { get; set; }
            public bool CompensateSampleTiltDuringZMoves { get; set; }
        }
    }
}
