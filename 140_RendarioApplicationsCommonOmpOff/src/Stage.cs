/*
 * Simulates a five-axis stage in software. Enable starts a background loop that moves Position
 * every 200 ms by the jog velocity times that interval. The loop clamps the result to fixed limits
 * and stops jogging on any axis that reached a limit. Move waits for Idle, checks the target
 * against the same limits, holds Moving for a configured sleep, then writes the masked axes and
 * raises PositionChanged and MoveFinished. Position, jog velocity and state each have their own
 * lock. StageExtensions supply the per-axis arithmetic that takes axis masks.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Rendario.Applications.Common.Omp.Interface.Types;
    using Rendario.Applications.Common.Types;
    using Rendario.SharedObjects;
    using Omp = Rendario.Applications.Common.Omp.Interface;

    using static Rendario.Applications.Common.Types.StagePositionExtensions;
    using static StageExtensions;
    using static JalsaFen.Core.Utilities.Tasks.Retry;
    using static JalsaFen.Core.Utilities.Formatters.TimeSpanFormatter;

    internal class Stage : OmpBaseOffline, Omp.IStage
    {
        /// <summary>
        /// The loop uses this both as its polling period and as the time step for the move delta,
        /// so each tick advances a jogging axis by velocity × 0.2.
        /// </summary>
        private static readonly TimeSpan _updateInterval = TimeSpan.FromMilliseconds(200);
        private static readonly TimeSpan _stageMoveTimeout = TimeSpan.FromMilliseconds(OfflineConfiguration.StageMoveTimeoutInMs);
        /// <summary>
        /// UpdatePosition clamps to these bounds and ThrowIfOutsideStageRange checks against them;
        /// GetAxesLimits and StageFOV also read them, so a change here moves all four together.
        /// </summary>
        private static readonly StagePosition _minPosition = new StagePosition(x: -1.000E-3, y: -1.000E-3, z: -400 * 1.000E-6, a: -1.5708, b: -0.785398);
        private static readonly StagePosition _maxPosition = new StagePosition(x: 1.000E-3, y: 1.000E-3, z: 400 * 1.000E-6, a: 1.5708, b: 0.785398);

        /// <summary>
        /// Enable creates this source and Disable cancels and disposes it; its token ends the
        /// position update loop, not an individual jog.
        /// </summary>
        private CancellationTokenSource _joggingCancellationTokenSource;
        private StagePosition _position;
        private StageVelocity _jogVelocity;
        private Omp.StageState _state;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does nothing
        /// instead of failing.
        /// </summary>
        public event EventHandler<EventArgs<StagePosition>> PositionChanged = delegate { };
        public event EventHandler<EventArgs<Omp.StageState>> StateChanged = delegate { };
        public event EventHandler<EventArgs<DateTime>> MoveFinished = delegate { };

        public Omp.IPiezoStage PiezoStage { get; } = new PiezoStage();

        /// <summary>
        /// WaitForStageReady checks for Idle every 100 ms and gives up after 500 ms.
        /// </summary>
        private readonly TimeSpan _stageReadyTimeout = TimeSpan.FromMilliseconds(500);
        private readonly TimeSpan _stageReadyInterval = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Keys are single axes, so StartJogging rejects a combined mask because ContainsKey finds
        /// no entry for it. For example, an X speed of 7e-5 moves X by 1.4e-5 per 200 ms tick.
        /// </summary>
        private readonly Dictionary<Omp.StageAxisMask, RangeData<double>> _joggingVelocityRanges = new Dictionary<Omp.StageAxisMask, RangeData<double>>
        {
            { Omp.StageAxisMask.X, new RangeData<double>(minValue: 1e-12, maxValue: 7e-5) },
            { Omp.StageAxisMask.Y, new RangeData<double>(minValue: 1e-12, maxValue: 7e-5) },
            { Omp.StageAxisMask.Z, new RangeData<double>(minValue: 1e-12, maxValue: 7e-5) },
            { Omp.StageAxisMask.A, new RangeData<double>(minValue: 1e-5, maxValue: 8e-2) },
            { Omp.StageAxisMask.B, new RangeData<double>(minValue: 1e-5, maxValue: 8e-2) },
        };

        /// <summary>
        /// Each lock guards exactly one backing field; a read-modify-write across two properties is
        /// not atomic as a whole.
        /// </summary>
        private readonly object _positionSync = new object();
        private readonly object _jogVelocitySync = new object();
        private readonly object _stateSync = new object();

        internal Stage(StageType stageType)
        {
            // Only StandAloneAutoLoader983 gets the automated loader; every other stage type gets
            // the plain one.
            SpecimenHolderLoading =
                stageType is StageType.StandAloneAutoLoader983
                ? new AutomatedSpecimenHolderLoading()
                : new SpecimenHolderLoading();
            
            // Because Enable is called here, the update loop already runs when the constructor
            // returns and State is Idle.
            Enable();
        }

        public double KeepAwayDistance => 1e-4;

        /// <summary>
        /// Gives 0.2, the loop period in seconds.
        /// </summary>
        public double MeasurementReadoutInterval => _updateInterval.TotalSeconds;

        public Omp.ISpecimenHolderLoading SpecimenHolderLoading { get; private set; }

        public void Enable()
        {
            // State is set before the loop starts, so the first tick already runs while State is
            // Idle.
            State = Omp.StageState.Idle;

            _joggingCancellationTokenSource = new CancellationTokenSource();

            CancellationToken cancellationToken = _joggingCancellationTokenSource.Token;

            // The task is not stored. When the token is cancelled, Task.Delay throws and the loop
            // ends.
            Task.Run(
                async () =>
                {
                    while (!cancellationToken.IsCancellationRequested)
                    {
                        UpdatePosition();

                        await Task.Delay(_updateInterval, cancellationToken);
                    }
                },
                cancellationToken
            );
        }

        public void Disable()
        {
            // Inoperative makes WaitForStageReady fail, so Move throws after its timeout until
            // Enable runs again.
            State = Omp.StageState.Inoperative;

            using (_joggingCancellationTokenSource)
            {
                _joggingCancellationTokenSource.Cancel();
            }

            // Disable needs a live source from Enable; the field is null after this line until
            // Enable runs again.
            _joggingCancellationTokenSource = null;
        }

        private void UpdatePosition()
        {
            // All operations for working with positions and velocities are based on StagePosition and StageVelocity structures, 
            // because they are thread-safe (value types).
            var moveDelta = JogVelocity.CalculateMoveDelta(_updateInterval);

            // Example: X at 0.995e-3 jogging at 5e-5 gets a delta of 1e-5, giving 1.005e-3, which
            // the clamp below cuts to 1e-3 with X set in clampMask.
            var newPosition = Position.Add(moveDelta);

            // This write does not raise PositionChanged; only Move raises it.
            Position = newPosition.Clamp(
                                     min: _minPosition,
                                     max: _maxPosition,
                                     out Omp.StageAxisMask clampMask
                                 );

            if (clampMask != 0)
            {
                // Only the clamped axes have their velocity zeroed, so another axis that is still
                // inside its range keeps jogging.
                StopJogging(clampMask);
            }
        }
        
        public void Move(StagePosition newPos, bool isRelative, Omp.StageAxisMask movementMask)
        {
            // Throws StageMoveException if State is not Idle within 500 ms, so a move during
            // jogging (State Moving) or after Disable fails.
            WaitForStageReady();

            // A relative target is current Position plus newPos on all five axes, even those
            // outside movementMask.
            StagePosition absolutePosition = isRelative
                ? Position.Add(newPos)
                : newPos;

            // The range check covers all five axes of the full target, including axes that the
            // mask will not apply.
            ThrowIfOutsideStageRange(absolutePosition);

            State = Omp.StageState.Moving;

            // Blocks the calling thread for the configured time while State stays Moving, so other
            // Move calls wait in WaitForStageReady and then time out.
            Thread.Sleep(_stageMoveTimeout);

            // Only the masked axes take the target value; the others keep whatever Position holds
            // at this moment.
            Position = Position.Replace(absolutePosition, movementMask);

            PositionChanged?.Invoke(this, new EventArgs<StagePosition>(Position));

            State = Omp.StageState.Idle;
            MoveFinished?.Invoke(this, new EventArgs<DateTime>(DateTime.Now));
        }
        
        public void SafeMove(StagePosition newPos, bool isRelative, Omp.StageAxisMask movementMask)
        {
            // Same as Move; no extra checks are added.
            Move(newPos, isRelative, movementMask);
        }

        public void Move(StagePosition newPos, Omp.StageAxisMask movementMask, double speed)
        {
            // The speed is ignored and the move is always absolute.
            Move(newPos, false, movementMask);
        }

        private void WaitForStageReady()
        {
            bool IsStageReady(Stage stage)
                => stage.State == Omp.StageState.Idle;

            // RetryUntil receives the predicate, the 500 ms timeout and the 100 ms interval; a
            // false result means the stage was not Idle in time.
            bool isReady = this.RetryUntil(IsStageReady, _stageReadyTimeout, _stageReadyInterval);

            if (!isReady)
                throw new Omp.StageMoveException($"Stage not ready after {_stageReadyTimeout.Format()}.");
        }

        private void ThrowIfOutsideStageRange(StagePosition position)
        {
            // Each axis is checked through GetAxesLimits, so the rule here is always the same as
            // the one GetAxesLimits reports.
            if (!GetAxesLimits(Omp.StageAxisMask.X).ContainsValue(position.X) ||
                !GetAxesLimits(Omp.StageAxisMask.Y).ContainsValue(position.Y) ||
                !GetAxesLimits(Omp.StageAxisMask.Z).ContainsValue(position.Z) ||
                !GetAxesLimits(Omp.StageAxisMask.A).ContainsValue(position.A) ||
                !GetAxesLimits(Omp.StageAxisMask.B).ContainsValue(position.B))
                throw new ArgumentOutOfRangeException(nameof(position), "Stage position is outside stage limits");
        }

        public void StartJogging(Omp.StageAxisMask axisToJog, double speed)
        {
            // Two failure cases: a mask that is not one single axis throws ArgumentException, and
            // a speed outside that axis's range throws StageException.
            if (_joggingVelocityRanges.ContainsKey(axisToJog))
            {
                if (!_joggingVelocityRanges[axisToJog].ContainsValue(speed))
                    throw new Omp.StageException("Invalid argument: velocity is outside valid range");
            }
            else
                throw new ArgumentException("Specifying multiple axes is not supported");

            // State goes to Moving before the velocity is set; the loop applies the new velocity
            // on its next tick.
            State = Omp.StageState.Moving;

            // Only the given axis changes, so jogs on several axes add up one call at a time.
            JogVelocity = JogVelocity.Replace(speed, axisToJog);
        }

        /// <summary>
        /// Unlike StartJogging, this accepts a combined mask and zeroes every axis in it.
        /// </summary>
        public void StopJogging(Omp.StageAxisMask axisThatIsJogging)
        {
            JogVelocity = JogVelocity.ZeroMaskedAxes(axisThatIsJogging);

            // State returns to Idle only when all five velocity components are zero. For example,
            // stopping X while A still jogs leaves State at Moving.
            if (JogVelocity == default(StageVelocity))
                State = Omp.StageState.Idle;
        }

        public StagePosition Position
        {
            get
            {
                // The lock keeps a reader from seeing some axes from an old write and others from
                // a new one.
                lock (_positionSync)
                {
                    return _position;
                }
            }
            private set
            {
                lock (_positionSync)
                {
                    _position = value;
                }
            }
        }

        private StageVelocity JogVelocity
        {
            get
            {
                lock (_jogVelocitySync)
                {
                    return _jogVelocity;
                }
            }
            set
            {
                lock (_jogVelocitySync)
                {
                    _jogVelocity = value;
                }
            }
        }

        public virtual StagePosition MeasurePosition() => Position;

        /// <summary>
        /// Equals the X range width, 1e-3 − (−1e-3) = 2e-3.
        /// </summary>
        public double StageFOV => _maxPosition.X - _minPosition.X;

        public RangeData<double> GetAxesLimits(Omp.StageAxisMask axisMask)
        {
            // The mask must equal exactly one axis; None or any combination throws.
            if (axisMask == Omp.StageAxisMask.X)
                return new RangeData<double>(_minPosition.X, _maxPosition.X);
            else if (axisMask == Omp.StageAxisMask.Y)
                return new RangeData<double>(_minPosition.Y, _maxPosition.Y);
            else if (axisMask == Omp.StageAxisMask.Z)
                return new RangeData<double>(_minPosition.Z, _maxPosition.Z);
            else if (axisMask == Omp.StageAxisMask.A)
                return new RangeData<double>(_minPosition.A, _maxPosition.A);
            else if (axisMask == Omp.StageAxisMask.B)
                return new RangeData<double>(_minPosition.B, _maxPosition.B);
            else
                throw new ArgumentException("Specifying multiple axes is not supported");
        }

        public Omp.StageState State
        {
            get
            {
                lock (_stateSync)
                {
                    return _state;
                }
            }
            set
            {
                lock (_stateSync)
                {
                    // Setting the current value again does nothing, so StateChanged fires only on
                    // a real change.
                    if (value == _state)
                        return;

                    _state = value;
                }
                // The event is raised after the lock is released, so handlers can read State
                // without blocking.
                StateChanged?.Invoke(this, new EventArgs<Omp.StageState>(value));
            }
        }

        /// <summary>
        /// The amplitude is ignored; only State changes and no axis moves.
        /// </summary>
        public void StartAlphaWobbler(double amplitude)
        {
            Log.Developer1.Information("Starting fake alpha wobbling...");
            State = Omp.StageState.AlphaWobbling;
        }

        public void StopAlphaWobbler()
        {
            // Has an effect only in AlphaWobbling; from any other state the call does nothing.
            if (State == Omp.StageState.AlphaWobbling)
            {
                State = Omp.StageState.Idle;
                Log.Developer1.Information("Stopped fake alpha wobbling.");
            }
        }
    }

    public static class StageExtensions
    {
        /// <summary>
        /// The division is done in double, so a divisor of 0 gives infinities or NaN and does not
        /// throw.
        /// </summary>
        public static StagePosition Divide(this StagePosition position, int divisor) => new StagePosition
        {
            X = position.X / divisor,
            Y = position.Y / divisor,
            Z = position.Z / divisor,
            A = position.A / divisor,
            B = position.B / divisor,
        };

        /// <summary>
        /// Same as the overload below but throws away the mask.
        /// </summary>
        public static StagePosition Clamp(this StagePosition position, StagePosition min, StagePosition max)
            => Clamp(position, min, max, out Omp.StageAxisMask _);

        public static StagePosition Clamp(this StagePosition position, StagePosition min, StagePosition max, out Omp.StageAxisMask clampMask)
        {
            // The mask starts empty and ClampAxis ORs in each axis that was out of range.
            clampMask = Omp.StageAxisMask.None;

            StagePosition ret = new StagePosition
            {
                X = ClampAxis(Omp.StageAxisMask.X, position.X, min.X, max.X, ref clampMask),
                Y = ClampAxis(Omp.StageAxisMask.Y, position.Y, min.Y, max.Y, ref clampMask),
                Z = ClampAxis(Omp.StageAxisMask.Z, position.Z, min.Z, max.Z, ref clampMask),
                A = ClampAxis(Omp.StageAxisMask.A, position.A, min.A, max.A, ref clampMask),
                B = ClampAxis(Omp.StageAxisMask.B, position.B, min.B, max.B, ref clampMask)
            };

            return ret;
        }

        private static double ClampAxis(
            Omp.StageAxisMask stageAxis,
            double val,
            double min, 
            double max,
            ref Omp.StageAxisMask stageAxisMask)
        {
            // Double.CompareTo orders NaN below every number, so a NaN value is replaced by min
            // and its axis is flagged.
            if (val.CompareTo(min) < 0)
            {
                stageAxisMask |= stageAxis;
                return min;
            }

            if (val.CompareTo(max) > 0)
            {
                stageAxisMask |= stageAxis;
                return max;
            }

            return val;
        }

        /// <summary>
        /// Keeps the masked axes of position and sets every other axis to zero.
        /// </summary>
        public static StagePosition ZeroUnmaskedAxes(this StagePosition position, Omp.StageAxisMask axisMask) =>
            new StagePosition().Replace(position, axisMask);

        public static StagePosition Replace(this StagePosition position, StagePosition newPosition, Omp.StageAxisMask axisMask) =>
            new StagePosition
            {
                X = axisMask.HasFlag(Omp.StageAxisMask.X) ? newPosition.X : position.X,
                Y = axisMask.HasFlag(Omp.StageAxisMask.Y) ? newPosition.Y : position.Y,
                Z = axisMask.HasFlag(Omp.StageAxisMask.Z) ? newPosition.Z : position.Z,
                A = axisMask.HasFlag(Omp.StageAxisMask.A) ? newPosition.A : position.A,
                B = axisMask.HasFlag(Omp.StageAxisMask.B) ? newPosition.B : position.B,
            };

        public static StageVelocity ZeroUnmaskedAxes(this StageVelocity velocity, Omp.StageAxisMask axisMask) =>
            new StageVelocity().Replace(velocity, axisMask);

        public static StageVelocity ZeroMaskedAxes(this StageVelocity velocity, Omp.StageAxisMask axisMask) =>
            velocity.Replace(new StageVelocity(), axisMask);

        public static StageVelocity Replace(this StageVelocity velocity, StageVelocity newVelocity, Omp.StageAxisMask axisMask) =>
            new StageVelocity
            {
                X = axisMask.HasFlag(Omp.StageAxisMask.X) ? newVelocity.X : velocity.X,
                Y = axisMask.HasFlag(Omp.StageAxisMask.Y) ? newVelocity.Y : velocity.Y,
                Z = axisMask.HasFlag(Omp.StageAxisMask.Z) ? newVelocity.Z : velocity.Z,
                A = axisMask.HasFlag(Omp.StageAxisMask.A) ? newVelocity.A : velocity.A,
                B = axisMask.HasFlag(Omp.StageAxisMask.B) ? newVelocity.B : velocity.B,
            };

        /// <summary>
        /// The single scalar is written to every masked axis, so a combined mask gives those axes
        /// the same speed.
        /// </summary>
        public static StageVelocity Replace(this StageVelocity velocity, double newVelocity, Omp.StageAxisMask axisMask) =>
            new StageVelocity
            {
                X = axisMask.HasFlag(Omp.StageAxisMask.X) ? newVelocity : velocity.X,
                Y = axisMask.HasFlag(Omp.StageAxisMask.Y) ? newVelocity : velocity.Y,
                Z = axisMask.HasFlag(Omp.StageAxisMask.Z) ? newVelocity : velocity.Z,
                A = axisMask.HasFlag(Omp.StageAxisMask.A) ? newVelocity : velocity.A,
                B = axisMask.HasFlag(Omp.StageAxisMask.B) ? newVelocity : velocity.B,
            };

        /// <summary>
        /// Velocity per second times elapsed seconds; for 200 ms each component is multiplied by
        /// 0.2.
        /// </summary>
        public static StagePosition CalculateMoveDelta(this StageVelocity velocity, TimeSpan time) => new StagePosition
        {
            X = velocity.X * time.TotalSeconds,
            Y = velocity.Y * time.TotalSeconds,
            Z = velocity.Z * time.TotalSeconds,
            A = velocity.A * time.TotalSeconds,
            B = velocity.B * time.TotalSeconds,
        };
    }
}
