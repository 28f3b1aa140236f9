/*
 * Keeps a user-entered batch name, checks it with the acquisition name validator, and commits only
 * accepted text to Name with a change notification. Every entry, accepted or not, is remembered so
 * that a lock state change from the instrument lock service can clear errors and push it through
 * the setter again. The lock event subscription is registered with the base class as a paired
 * subscribe and unsubscribe action.
 */
using System;
using System.Threading;
using Rendario.Applications.Common.Services;
using Applications.EpuD.UserInterface.Utilities;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.EpuD.UserInterface.ViewModels
{
    public sealed class BatchSetupInputViewModel : ValidatableViewModel, IBatchSetupInputViewModel, IDisposable
    {
        private string _error;
        private string _name;
        private string _enteredName;
        private readonly IAcquisitionNameValidator _acquisitionNameValidator;

        public BatchSetupInputViewModel(SynchronizationContext synchronizationContext, [NotNull] IAcquisitionNameValidator acquisitionNameValidator,
            [NotNull] IInstrumentLockService instrumentLockService) : base(synchronizationContext)
        {
            _acquisitionNameValidator = acquisitionNameValidator.ThrowWhenNull("acquisitionNameValidator");
            instrumentLockService.ThrowWhenNull("instrumentLockService");

            DisposableAction(instrumentLockService,
                s => s.LockStateChanged += OnLockStateChanged,
                s => s.LockStateChanged -= OnLockStateChanged);
        }

        public string Name
        {
            get => _name;
            set
            {
                // Stored before validation so a rejected entry can be rechecked later, while _name
                // keeps the last accepted value.
                _enteredName = value;
                if (!ValidateName(value))
                {
                    return;
                }

                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private bool ValidateName(string value)
        {
            // The validator writes its message into _error through the out parameter, and the
            // second delegate reads it back as the error for Name.
            return ValidateProperty("Name",
                () => _acquisitionNameValidator.Validate(true, value, out _error),
                () => _error,
                true);
        }

        private void OnLockStateChanged(object sender, EventArgs e)
        {
            // Any lock state change drops every validation error, then the last entered name is checked again.
            ClearAllErrors();
            if (_enteredName != null)
            {
                // Using the setter rather than the field repeats validation and raises
                // PropertyChanged if the text now passes; null means nothing was ever entered.
                Name = _enteredName;
            }
        }
    }
}
