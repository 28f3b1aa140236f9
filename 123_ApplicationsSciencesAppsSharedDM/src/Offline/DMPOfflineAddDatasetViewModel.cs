/*
 * Builds a dialog model that proposes the next numbered dataset name and records the user's
 * choice. Each command first sets Result and then awaits the task a caller assigned to it, so that
 * task sees the choice on the model it is handed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Resources;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Offline
{
    /// <summary>
    /// The details of a new dataset, asked in the offline add dataset dialog: a default name numbered after the
    /// workstep's datasets, and a description. OK and Cancel run the tasks that the data selection sets.
    /// </summary>
    public sealed class DMPOfflineAddDatasetViewModel : ViewModelBase, INotification
    {
        public DMPOfflineAddDatasetViewModel(SynchronizationContext synchronizationContext, int numberOfDatasets) : base(synchronizationContext)
        {
            // The suffix is one past the existing count: with 2 datasets the proposed name ends in
            // " (3)".
            Name = string.Format("{0} ({1})", Strings.string_DefaultDatasetName, numberOfDatasets + 1);
            OKCommand = CreateCommand(async () =>
            {
                // Result is set before the task runs, so OKTask reads true from the model it is
                // given.
                Result = true;
                // An unset OKTask falls back to a completed task, so the command finishes without
                // throwing.
                await (OKTask?.Invoke(this) ?? Task.CompletedTask);
            });
            CancelCommand = CreateCommand(async () =>
            {
                Result = false;
                await (CancelTask?.Invoke(this) ?? Task.CompletedTask);
            });
        }

        public object Content { get; set; }

        public string Title { get; set; } = Strings.string_Title_AddDataset;

        public string Name
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Stays null until a command runs; the private setter leaves the two commands as its only
        /// writers.
        /// </summary>
        public bool? Result
        {
            get => GetProperty<bool?>();
            private set => SetProperty(value);
        }

        public IAsyncRelayCommand OKCommand { get; }

        public IAsyncRelayCommand CancelCommand { get; }

        public Func<DMPOfflineAddDatasetViewModel, Task> OKTask { get; set; }

        public Func<DMPOfflineAddDatasetViewModel, Task> CancelTask { get; set; }
    }
}
