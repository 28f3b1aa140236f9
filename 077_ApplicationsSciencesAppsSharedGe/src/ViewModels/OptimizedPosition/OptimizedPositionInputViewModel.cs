/*
 * Edits and applies one optimized-position offset in micrometres and keeps no copy of it: both
 * position properties read from and write to the injected IOptimizedPositionTask. Every write
 * passes a range check that rejects magnitudes above 10 µm and records a validation error, and a
 * recorded error disables ApplyCommand. Values pushed by the task's UpdatedOptimizedPosition event
 * go through the same checked setter. Applying copies the new value into the current one and has
 * the task write its config file, both inside Task.Run. NewOptimizedPositionApplied is raised once
 * that work has been awaited.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition
{
    public class OptimizedPositionInputViewModel : ValidatableViewModel
    {
        /// <summary>
        /// Inclusive bound used by ValidateValue: a value of -10 passes, while 10.5 or -12 fails.
        /// </summary>
        private const double MaximumAbsoluteOptimizedPositionInMicroMeters = 10;

        public OptimizedPositionInputViewModel(SynchronizationContext synchronizationContext,
                                               [NotNull] IOptimizedPositionTask optimizedPositionTask,
                                               [NotNull] IInstrumentLockService instrumentLockService)
            : base(synchronizationContext)
        {
            OptimizedPositionTask = optimizedPositionTask ?? throw new ArgumentNullException(nameof(optimizedPositionTask));
            InstrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));

            // The command is enabled only while no validation error is recorded, and it is also
            // wrapped with the instrument lock service.
            ApplyCommand = CreateCommand(ApplyAsync, () => CanApply).WithLockService(InstrumentLockService);

            // The handler hooked here routes task-pushed values through the validating setter
            // rather than writing them straight through.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);
        }

        public event EventHandler NewOptimizedPositionApplied;

        public IAsyncRelayCommand ApplyCommand { get; }

        protected IOptimizedPositionTask OptimizedPositionTask { get; }

        protected IInstrumentLockService InstrumentLockService { get; }

        public double NewOptimizedPositionInMicroMeters
        {
            get => OptimizedPositionTask.NewOptimizedPositionInMicroMeters;
            set
            {
                // A rejected value is neither stored in the task nor announced, so the getter
                // keeps returning the task's previous value while the error stays recorded.
                if (!Validate(value, nameof(NewOptimizedPositionInMicroMeters)))
                {
                    return;
                }

                OptimizedPositionTask.NewOptimizedPositionInMicroMeters = value;
                RaisePropertyChanged(nameof(NewOptimizedPositionInMicroMeters));
            }
        }

        public double CurrentOptimizedPositionInMicroMeters
        {
            get => OptimizedPositionTask.CurrentOptimizedPositionInMicroMeters;
            set
            {
                if (!Validate(value, nameof(CurrentOptimizedPositionInMicroMeters)))
                {
                    return;
                }

                OptimizedPositionTask.CurrentOptimizedPositionInMicroMeters = value;
                RaisePropertyChanged(nameof(CurrentOptimizedPositionInMicroMeters));
            }
        }

        protected void OptimizedPositionTask_UpdatedOptimizedPosition(object sender, double newValue)
        {
            // Going through the property instead of the task means a pushed value of 12 is dropped
            // and flagged as an error, just like user input.
            NewOptimizedPositionInMicroMeters = newValue;
        }

        protected virtual async Task ApplyAsync()
        {
            // Current is assigned from New inside Task.Run, so its setter, including validation
            // and RaisePropertyChanged, runs on that thread before the config file is written.
            await Task.Run(() =>
            {
                CurrentOptimizedPositionInMicroMeters = NewOptimizedPositionInMicroMeters;
                OptimizedPositionTask.ApplyOptimizedPositionConfigFile();
            });
            // Raised only after the awaited work completes, with null event args.
            NewOptimizedPositionApplied?.Invoke(this, null);
        }

        private bool CanApply => !HasErrors;

        private bool Validate(double value, string propertyName)
        {
            string error = string.Empty;
            // The error lambda reads the local that ValidateValue's out parameter fills, so it
            // holds the message only after the validation lambda has run.
            return ValidateProperty(propertyName, () => ValidateValue(value, out error), () => error);
        }

        private bool ValidateValue(double value, out string error)
        {
            // Uses the absolute value so one bound covers both signs, e.g. |-7.5| = 7.5 passes.
            bool isValid = Math.Abs(value) <= MaximumAbsoluteOptimizedPositionInMicroMeters;

            if (isValid)
            {
                error = string.Empty;
            }
            else
            {
                error = "Absolute optimized position must be < 10 µm.";
            }

            return isValid;
        }

        private void SubscribeToEvents()
        {
            if (OptimizedPositionTask != null)
            {
                OptimizedPositionTask.UpdatedOptimizedPosition += OptimizedPositionTask_UpdatedOptimizedPosition;
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (OptimizedPositionTask != null)
            {
                OptimizedPositionTask.UpdatedOptimizedPosition -= OptimizedPositionTask_UpdatedOptimizedPosition;
            }
        }
    }
}
