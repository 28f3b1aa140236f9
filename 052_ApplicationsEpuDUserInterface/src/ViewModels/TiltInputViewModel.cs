/*
 * Binds a tilt input panel to the automated acquisition task. Both tilt properties read and write
 * the task directly. Each new TiltToBeSet is first checked against the stage tilter's minimum and
 * maximum tilt, converted to degrees. An out-of-range value is recorded as a validation error and
 * is not passed to the task. Change notifications from the task are routed back through the
 * setters, so values set on the task are validated the same way. The set-tilt command stays
 * disabled while the task is busy or any error exists.
 */
namespace Applications.EpuD.UserInterface.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using Applications.EpuD.UseCases.Helpers;
    using Applications.EpuD.UserInterface.Models;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
    using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
    using Rendario.Applications.Common.Services;
    using Rendario.Applications.Common.Types;

    /// <summary>
    ///     Provides services for handling tilt input.
    /// </summary>
    public sealed class TiltInputViewModel : ValidatableViewModel, ITiltInputViewModel
    {
        private readonly IAutomatedAcquisitionTask _automatedAcquisitionTask;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TiltInputViewModel" /> class.
        /// </summary>
        /// <param name="synchronizationContext">The synchronization context of the UI thread.</param>
        /// <param name="automatedAcquisitionTask">Provides automated acquisition functionalities</param>
        /// <param name="instrumentLockService">Provides instrument lock functionalities</param>
        /// <exception cref="ArgumentNullException">
        ///     Will be thrown when <paramref name="automatedAcquisitionTask" /> or
        ///     <paramref name="instrumentLockService" /> is null
        /// </exception>
        public TiltInputViewModel(
            SynchronizationContext synchronizationContext,
            [NotNull] IAutomatedAcquisitionTask automatedAcquisitionTask,
            [NotNull] IInstrumentLockService instrumentLockService)
            : base(synchronizationContext)
        {
            _automatedAcquisitionTask = automatedAcquisitionTask
                                        ?? throw new ArgumentNullException(nameof(automatedAcquisitionTask));

            // The lock service is only needed to wrap the command, but it is still required to be
            // non-null.
            if (instrumentLockService == null)
            {
                throw new ArgumentNullException(nameof(instrumentLockService));
            }

            // CanSetCurrentTilt checks HasErrors, so an out-of-range TiltToBeSet blocks the
            // command until a valid value is entered.
            SetCurrentTiltCommand = CreateCommand(SetCurrentTilt, CanSetCurrentTilt)
                .WithLockService(instrumentLockService);

            DisposableAction(
                _automatedAcquisitionTask,
                a => a.PropertyChanged += OnTaskPropertyChanged,
                a => a.PropertyChanged -= OnTaskPropertyChanged);
        }

        /// <summary>
        ///     Gets the set current tilt command.
        /// </summary>
        public IRelayCommand SetCurrentTiltCommand { get; }

        /// <inheritdoc />
        public double TiltToBeSet
        {
            get { return _automatedAcquisitionTask.TiltToBeSet; }

            set
            {
                // On rejection the task keeps its previous value and no change is raised. The
                // error message stays recorded under TiltToBeSet.
                if (!ValidateTiltToBeSetValue(value))
                {
                    return;
                }

                _automatedAcquisitionTask.TiltToBeSet = value;

                RaisePropertyChanged();
            }
        }

        /// <inheritdoc />
        public double CurrentTilt
        {
            get { return _automatedAcquisitionTask.CurrentTilt; }

            set
            {
                _automatedAcquisitionTask.CurrentTilt = value;

                RaisePropertyChanged();
            }
        }

        private void SetCurrentTilt()
        {
            _automatedAcquisitionTask.SetCurrentTilt();
        }

        private bool CanSetCurrentTilt()
        {
            return !_automatedAcquisitionTask.IsBusy && !HasErrors;
        }

        private void OnTaskPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TiltToBeSet))
            {
                // Goes through the setter, so a value set on the task itself is validated and then
                // re-raised for the view.
                TiltToBeSet = _automatedAcquisitionTask.TiltToBeSet;
            }

            if (e.PropertyName == nameof(CurrentTilt))
            {
                CurrentTilt = _automatedAcquisitionTask.CurrentTilt;
            }
        }

        private bool ValidateTiltToBeSetValue(double value)
        {
            var error = string.Empty;
            // The two lambdas share the local error. When the second lambda is read after the
            // first has run, it returns the message that Validate produced.
            return ValidateProperty(
                nameof(TiltToBeSet),
                () => Validate(value, out error),
                () => error);
        }

        private bool Validate(double value, out string error)
        {
            // The limits are read again on every validation, so changes to the stage limits apply
            // to the next value entered.
            var maximumTilt =
                _automatedAcquisitionTask.TiltSeriesService.StageTilterService.Limits.MaximumTilt.ToDegrees();
            var minimumTilt =
                _automatedAcquisitionTask.TiltSeriesService.StageTilterService.Limits.MinimumTilt.ToDegrees();

            // Both bounds are inclusive. With limits of -70 and 70, 70 is accepted and 70.5 is
            // rejected.
            if (!(value < minimumTilt) && !(value > maximumTilt))
            {
                error = string.Empty;
                return true;
            }

            error = "Tilt angle is out-of-range. [Valid range: " + Formatting.Degrees(minimumTilt, 2)
                                                                 + " and "
                                                                 + Formatting.Degrees(maximumTilt, 2) + " ]";
            return false;
        }
    }
}
