/*
 * Contract for opening the DMP portal. The message-box request and workspace id are both optional,
 * and the outcome comes back as a Result.
 */
using System.Threading.Tasks;
using Applications.SciencesAppsShared.InfrastructureWpf.Interactivity;
using Prism.Interactivity.InteractionRequest;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPPortalLauncher
    {
        Task<Result> LaunchDMPPortal(InteractionRequest<MessageBoxNotification> messageBoxNotificationRequest = null, string workspaceId = null);
    }
}
