/*
 * View model for the active DMP session. It holds the session data, a delegate that supplies the
 * session name, a dataset availability flag and a command to switch sessions. It also has hooks
 * for the session-updated task and command enablement, plus an asynchronous invalidation that can
 * skip the dataset check.
 */
using System;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPSessionViewModel
    {
        IDMPSessionDataModel DMPSession { get; set; }

        Func<string> GetSessionNameFunc { get; set; }

        bool DatasetAvailable { get; set; }

        void SetSessionUpdatedTask(Func<Task> getSessionUpdatedTask);

        IAsyncRelayCommand<IDMPSession> SetSessionCommand { get; }

        void SetCanExecuteCommands(Func<bool> canExecute, bool useInstrumentLock);

        Task InvalidateAsync(bool skipDatasetCheck = false);
    }
}
