/*
 * Emulates vibration management as in-memory state plus change events, with a timed delay standing
 * in for client preparation. StartPrepareToAvoidVibration starts a delay task, 20 seconds by
 * default; when it ends, the state becomes Prepared and StateChanged is raised. While that task
 * runs, both start methods throw. Avoiding or allowing vibration flips a flag and raises
 * VibrationAvoidedChanged at once, so the WaitForAvoidVibration methods return immediately. Each
 * public method other than Dispose throws NotSupportedException when the manager was created as
 * unavailable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Interface.VibrationManagement;

namespace Rendario.Applications.Common.Omp.Offline
{
    // Please be aware that the semantics of methods of this class are different
    // then the same ones in DualSpot. The main difference is that methods below 
    // change the state only, without physically changing state of stigmators.
    internal sealed class OfflineVibrationManager : OmpBaseOffline, IVibrationManager
    {
        /// <summary>
        /// This source supplies the token for the preparation delay and is cancelled when the
        /// manager is disposed.
        /// </summary>
        private readonly CancellationTokenSource _cts;

        private VibrationState _state;
        private bool _isVibrationAvoided;
        private bool _isAutomaticAvoidVibrationEnabled;
        private Task _prepTask;

        public OfflineVibrationManager(bool isAvailable)
        {
            IsAvailable = isAvailable;
            _cts = new CancellationTokenSource();
            _state = VibrationState.Normal;
            _isVibrationAvoided = false;
            _isAutomaticAvoidVibrationEnabled = true;
            // Starting with a completed task lets the first StartPrepareToAvoidVibration or
            // StartAvoidVibration call pass the in-progress check.
            _prepTask = Task.CompletedTask;

            VibrationClientPreparationTime = TimeSpan.FromSeconds(20);
        }

        public event EventHandler<EventArgs<VibrationState>> StateChanged;
        public event EventHandler<EventArgs<bool>> VibrationAvoidedChanged;
        public event EventHandler<EventArgs<bool>> AutomaticAvoidVibrationEnabledChanged;

        public bool IsAvailable { get; }

        /// <summary>
        /// Code in the same assembly can set this to change the delay used by the next preparation.
        /// Only this class reads it.
        /// </summary>
        internal TimeSpan VibrationClientPreparationTime { private get; set; }

        public void StartPrepareToAvoidVibration()
        {
            ThrowIfNotAvailable();

            if (!_prepTask.IsCompleted)
            {
                throw new InvalidOperationException("Preparation is in progress.");
            }

            // If the state is already Prepared, the method returns without starting a new task or
            // raising an event.
            if (_state == VibrationState.Prepared)
            {
                return;
            }

            // The continuation runs once the delay ends, so StateChanged may be raised on a thread
            // other than the caller's.
            _prepTask = Task.Delay(VibrationClientPreparationTime, _cts.Token).ContinueWith(_ =>
            {
                _state = VibrationState.Prepared;
                OnStateChanged();
            });
        }

        public void WaitForPrepareToAvoidVibration()
        {
            ThrowIfNotAvailable();

            // Blocks until the current preparation task finishes. If no preparation was started,
            // the initial completed task makes this return at once.
            _prepTask.Wait();
        }

        public void WaitForPrepareToAvoidVibration(TimeSpan timeout)
        {
            ThrowIfNotAvailable();

            WaitForPrepareToAvoidVibration();
        }

        public void StartAvoidVibration()
        {
            ThrowIfNotAvailable();

            if (!_prepTask.IsCompleted)
            {
                throw new InvalidOperationException("Preparation is in progress.");
            }

            // A second avoid request without an AllowVibration call in between throws.
            // AllowVibration, by contrast, raises its event even when vibration is already
            // allowed.
            if (_isVibrationAvoided)
            {
                throw new InvalidOperationException("Vibration are already avoided.");
            }

            _isVibrationAvoided = true;
            OnVibrationAvoidedChanged();
        }

        public void WaitForAvoidVibration()
        {
            ThrowIfNotAvailable();
            // Do nothing.
        }

        public void WaitForAvoidVibration(TimeSpan timeout)
        {
            ThrowIfNotAvailable();
            // Do nothing.
        }

        public void AllowVibration()
        {
            ThrowIfNotAvailable();

            _isVibrationAvoided = false;
            OnVibrationAvoidedChanged();
        }

        public bool IsVibrationAvoided()
        {
            ThrowIfNotAvailable();

            return _isVibrationAvoided;
        }

        public VibrationState GetState()
        {
            ThrowIfNotAvailable();

            return _state;
        }

        public bool IsAutomaticAvoidVibrationEnabled()
        {
            ThrowIfNotAvailable();

            return _isAutomaticAvoidVibrationEnabled;
        }

        public void SetAutomaticAvoidVibrationEnabled(bool isEnabled)
        {
            ThrowIfNotAvailable();

            _isAutomaticAvoidVibrationEnabled = isEnabled;
            OnAutomaticAvoidVibrationEnabledChanged();
        }

        private void OnStateChanged()
        {
            StateChanged?.Invoke(this, new EventArgs<VibrationState>(_state));
        }

        private void OnVibrationAvoidedChanged()
        {
            VibrationAvoidedChanged?.Invoke(this, new EventArgs<bool>(_isVibrationAvoided));
        }

        private void OnAutomaticAvoidVibrationEnabledChanged()
        {
            AutomaticAvoidVibrationEnabledChanged?.Invoke(this, new EventArgs<bool>(_isAutomaticAvoidVibrationEnabled));
        }

        private void ThrowIfNotAvailable()
        {
            if (!IsAvailable)
            {
                throw new NotSupportedException();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancel comes before Dispose so that a pending preparation delay is signalled
                // while the source is still usable.
                _cts?.Cancel();
                _cts?.Dispose();
            }

            base.Dispose(disposing);
        }

        public void Dispose()
        {
            // Passing true cancels and releases the token source, and the base call marks the
            // object as disposed.
            Dispose(true);
        }
    }
}
