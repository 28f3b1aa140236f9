// Stands in for the stage of the xT server's object model: the positioning object (Instrument.Positioning) with its
// writable axes below it, and the beam positioning through which a beam moves and reads the stage
// (Instrument.Beams.ElectronBeam.Pos). It holds the stage's raw position (x, y, z, tilt t, rotation r; the axes mask
// names x, y, z, rotation and tilt with the bits 1, 2, 4, 8 and 16) and its limits;
// a move takes every axis that the target names to its value, and a target beyond a limit is refused as a server
// error. A compucentric rotation turns the stage about its rotation axis. Whatever the stage cannot do here is not
// supported.
using System;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class StageObject : ObjectModelNode, IDBPositioning, IDBBeamPositioning, IDBElectronBeamPositioning
    {
        private const int OutOfRange = unchecked((int)0x80070057);
        private const int AllAxes = 1 | 2 | 4 | 8 | 16;
        private readonly Position lower;
        private readonly Position upper;
        private Position position;

        public StageObject(Position lower, Position upper)
            : base("Positioning")
        {
            this.lower = lower;
            this.upper = upper;
            position.AxesMask = AllAxes;
            Add("Options.StageAxesWriteable", new AxesMaskObject(AllAxes));
        }

        public Position Current => position;

        public enPositioningState State => default(enPositioningState);

        public StageDescriptionType StageDetails => new StageDescriptionType { ControllableAxes = AllAxes, ReadableAxes = AllAxes, UpperLimits = upper, LowerLimits = lower };

        public void Move(ref Position Target, int Flags, out Position ActualTarget, out float ExpectedTimeInSeconds, out int Limited)
        {
            var next = position;
            Take(Target, 1, Target.x, ref next.x, lower.x, upper.x);
            Take(Target, 2, Target.y, ref next.y, lower.y, upper.y);
            Take(Target, 4, Target.z, ref next.z, lower.z, upper.z);
            Take(Target, 16, Target.t, ref next.t, lower.t, upper.t);
            Take(Target, 8, Target.r, ref next.r, lower.r, upper.r);
            position = next;
            ActualTarget = position;
            ExpectedTimeInSeconds = 0;
            Limited = 0;
        }

        public void GetPosition(enPositionType PosType, enCoordinateSystemType System, out Position Pos)
        {
            Pos = position;
            Pos.enSystem = System;
        }

        public void RotateCompucentric(double Rotation, bool Relative, enCallType CallType)
        {
            position.r = Relative ? position.r + Rotation : Rotation;
        }

        private static void Take(Position target, int axis, double value, ref double axisValue, double min, double max)
        {
            if ((target.AxesMask & axis) == 0)
            {
                return;
            }

            if (value < min || value > max)
            {
                throw new COMException($"The target {value} lies beyond the stage limits [{min}, {max}]", OutOfRange);
            }

            axisValue = value;
        }

        public void WaitUntilMoveReady() { }
        public void StopMoving(bool Emergency) => throw new NotSupportedException();
        public void Recover() => throw new NotSupportedException();
        public void AcknowledgeTouchAlarm() => throw new NotSupportedException();
        public void HomeAllAxes(enCallType CallType) => throw new NotSupportedException();
        public void HomeAxes(int AxesMask, enCallType CallType) => throw new NotSupportedException();
        public void ImageTrackZ(double Speed) => throw new NotSupportedException();
        public void ImageTrackRotation(double Speed) => throw new NotSupportedException();
        public void ImageTrackTilt(double Speed) => throw new NotSupportedException();
        public void RotateView(double Rotation, bool Relative, enCallType CallType) => throw new NotSupportedException();
        public void MoveReference() => throw new NotSupportedException();
        public void RecalculateAlignment() => throw new NotSupportedException();
        public void GetUserAlignment(out PosUserAlignment CurrAlign) => throw new NotSupportedException();
        public Position get_Coincidence() => throw new NotSupportedException();
        public void set_Coincidence(ref Position Coincidence) => throw new NotSupportedException();
        public void LockPositioning() => throw new NotSupportedException();
        public void UnlockPositioning() => throw new NotSupportedException();
        public void LoadZTiltMapData(string ZTiltMapFile) => throw new NotSupportedException();
        public void RegisterStageLockClient(string LockString, out uint ClientId) => throw new NotSupportedException();
        public void SetStageLock(uint ClientId, int LockStatus) => throw new NotSupportedException();
        public void GetStageLockStatus(out int LockStatus, out string LockString) => throw new NotSupportedException();
        public void HomeAllAxesExceptRotation(enCallType CallType) => throw new NotSupportedException();
        public void GetActiveStageMapFileName(out string ActiveStageMapFileName) => throw new NotSupportedException();
        public void GetActiveRotationMapFileName(out string ActiveRotationMapFileName) => throw new NotSupportedException();
        public void StartTrack(ref Position TargetAfter1Sec) => throw new NotSupportedException();
        public void ImageGet(ref ImagePos Position, int Flags) => throw new NotSupportedException();
        public void ImageTrack(ref ImagePos Position) => throw new NotSupportedException();
        public void ImageShift(ref ImagePos Position) => throw new NotSupportedException();
        public void ImageAlign(ref Position Pos1, ref Position Pos2, int AxesMask) => throw new NotSupportedException();
        public void ResetBeamShift(bool bCompensate) => throw new NotSupportedException();
        public void ImageConvert(ref ImagePos ImagePosition, enCoordinateSystemType System, out Position Converted) => throw new NotSupportedException();
        public void ConvertCoordinates(enCoordinateSystemType System, ref Position Pos, out Position Converted) => throw new NotSupportedException();
        void IDBElectronBeamPositioning.ConvertCoordinates(enCoordinateSystemType System, ref Position Pos, ref Position Converted) => throw new NotSupportedException();
        public void SetUserAlignment(int Points, ImagePos[] Specimen, ImagePos[] UserUnit) => throw new NotSupportedException();
        public void SetCompensation(ref Position Compensation, bool Compensate) => throw new NotSupportedException();
        public void GetCompensation(out Position Compensation) => throw new NotSupportedException();
        public void LoadStageMapData() => throw new NotSupportedException();
        public void CoupleZToFWD() => throw new NotSupportedException();
        public void HeightMapInvalidate() => throw new NotSupportedException();

        private class AxesMaskObject : IParameterAxesMask2
        {
            private int mask;

            public AxesMaskObject(int mask)
            {
                this.mask = mask;
            }

            public int GetValue() => mask;

            public void SetValue(int Value) => mask = Value;

            public int GetMask() => mask;

            public bool GetAxesValue(enAxisMaskType Axis) => throw new NotSupportedException();
        }
    }
}
