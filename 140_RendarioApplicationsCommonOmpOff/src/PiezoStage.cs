/*
 * Simulates a three-axis piezo stage offline. While enabled, a background loop moves the position
 * by the current jog velocity every 200 ms and clamps it to a fixed range. Jog commands only set
 * the velocity, and the loop turns that velocity into motion. Relative moves and resets instead
 * stop all jogging and set the position in one step. Position and velocity each have their own
 * lock, because the loop runs on a thread-pool thread while callers read and write them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class PiezoStage : IPiezoStage
    {
        #region Methods

        /// <summary>
        /// One tick of the background loop. The delta is the velocity over one update interval, so
        /// the simulated speed matches the 200 ms pause between ticks.
        /// </summary>
        private void UpdatePosition()
        {
            StagePosition delta = JogVelocity.CalculateMoveDelta(_updateInterval);
            StagePosition newPosition =  Position.Add(delta);

            // Clamp reports the axes that hit a limit in its out mask. Those axes are stopped so
            // they don't keep pushing against the limit on later ticks, and a pending
            // WaitMoveCompleted then sees them as stopped.
            StagePosition clampedPosition = newPosition.Clamp(_minPosition, _maxPosition, out StageAxisMask clamped);
            if (clamped != StageAxisMask.NONE)
            {
                Stop(clamped);
            }

            Position = clampedPosition;
        }
        #endregion



        #region Fields

        /// <summary>
        /// Sets the tick length of the background loop and the polling step of WaitMoveCompleted.
        /// </summary>
        private static readonly TimeSpan _updateInterval = TimeSpan.FromMilliseconds(200);
        private static readonly StagePosition _minPosition = new StagePosition(0, 0, 0);
        /// <summary>
        /// Upper limits per axis, with a shorter range on the third axis. Every position this class
        /// stores is clamped between these limits and _minPosition.
        /// </summary>
        private static readonly StagePosition _maxPosition = new StagePosition(2.4 / 1000000, 2.4/1000000, 1.25/1000000);
        /// <summary>
        /// Starts at the maximum divided by 2, away from the limits.
        /// </summary>
        private StagePosition _position = _maxPosition.Divide(2);
        /// <summary>
        /// Null before the first Enable and after Disable.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private readonly object _positionSync = new object();
        private readonly object _jogVelocitySync = new object();
        private Rendario.Applications.Common.Omp.Interface.Types.StageVelocity _jogVelocity;
        #endregion

        #region Properties and indexers

        public bool IsEnabled { get; private set; }

        /// <summary>
        /// Starts the loop on the thread pool without awaiting it, and jogging only moves the stage
        /// while this loop runs. Cancelling ends the loop, either at the while check or when
        /// Task.Delay throws on the cancelled token.
        /// </summary>
        public void Enable()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cancellationTokenSource.Token;
            var task = Task.Run(async () =>
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    UpdatePosition();
                    await Task.Delay(_updateInterval, cancellationToken);
                }
            }, cancellationToken);
            IsEnabled = true;
        }
        /// <summary>
        /// Expects a prior Enable, since it calls Cancel on _cancellationTokenSource directly. The
        /// using block disposes the source after cancelling it.
        /// </summary>
        public void Disable()
        {
            using (_cancellationTokenSource) {_cancellationTokenSource.Cancel();}
            _cancellationTokenSource = null;
            IsEnabled = false;
        }

        /// <summary>
        /// The lock covers a single get or a single set, not a read followed by a write.
        /// </summary>
        public StagePosition Position
        {
            get
            {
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

        /// <summary>
        /// Uses the same per-access locking as Position, but with a separate lock so velocity
        /// access never waits on position access.
        /// </summary>
        public StageVelocity JogVelocity
        {
            get
            {
                lock (_jogVelocitySync)
                {
                    return _jogVelocity;
                }
            }
            private set
            {
                lock (_jogVelocitySync)
                {
                    _jogVelocity = value;
                }
            }
        }
        #endregion

        #region Implementation of IPiezoStage

        public void GetPositionRange(out StagePosition min, out StagePosition max)
        {
            min = _minPosition;
            max = _maxPosition;
        }

        /// <summary>
        /// Stops all jogging, then overwrites only the axes in resetMask and clamps the result, so
        /// an out-of-range value lands on the nearest limit.
        /// </summary>
        public void ResetPosition(StageAxisMask resetMask, StagePosition resetPosition,
            StageVelocity jogVelocity)
        {
            StopAll();
            Position = Position.Replace(resetPosition, resetMask).Clamp(_minPosition, _maxPosition);
        }

        /// <summary>
        /// Moves in one step. Jogging stops first so the loop adds no jog delta, then only the
        /// masked components are added and the result is clamped. Example: from 1.2e-6 on the first
        /// axis, a displacement of 2e-6 ends at the 2.4e-6 limit.
        /// </summary>
        public void StartGotoRel(StageAxisMask movementMask, StagePosition targetDisplacement, StageVelocity maxVelocity)
        {
            StopAll();
            var movementVector = targetDisplacement.ZeroUnmaskedAxes(movementMask);
            Position = Position.Add(movementVector).Clamp(_minPosition, _maxPosition);
        }

        public void StartGotoAbs(StageAxisMask movementMask, StagePosition targetPosition, StageVelocity maxVelocity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Changes the velocity only for axes in movementMask and leaves other axes jogging as
        /// before. Motion happens on later loop ticks, so nothing moves while the stage is
        /// disabled.
        /// </summary>
        public void StartJog(StageAxisMask movementMask, StageVelocity targetVelocity)
        {
            JogVelocity = JogVelocity.Replace(targetVelocity, movementMask);
        }

        /// <summary>
        /// Also called by UpdatePosition when axes reach a limit.
        /// </summary>
        public void Stop(StageAxisMask stopMask)
        {
            JogVelocity = JogVelocity.ZeroMaskedAxes(stopMask);
        }

        private void StopAll()
        {
            Stop(StageAxisMask.AXIS_MASK_ALL);
        }
        /// <summary>
        /// Polls until every axis in movementMask has the same velocity as a new StageVelocity, and
        /// returns at once without sleeping if they already do. Example: with timeOut 1 s, five
        /// sleeps bring the remaining time to exactly zero, and the sixth makes it -200 ms and
        /// throws, so the wait lasts about 1.2 s.
        /// </summary>
        public void WaitMoveCompleted(StageAxisMask movementMask, double timeOut)
        {
            var stoppedVelocity = new StageVelocity();
            var timeToWaitFor = TimeSpan.FromSeconds(timeOut);
            while (JogVelocity.ZeroUnmaskedAxes(movementMask) != stoppedVelocity)
            {
                Thread.Sleep(_updateInterval);
                timeToWaitFor -= _updateInterval;
                // The test is strictly below zero, so a remaining time of exactly zero still
                // allows one more poll.
                if (timeToWaitFor < TimeSpan.Zero)
                {
                    throw new TimeoutException("Wait move timeout.");
                }
            }
        }
        #endregion
    }
}
