/*
 * Contract for a data selection view model that can be handed a new DMP session and updates for it
 * asynchronously.
 */
using System.Threading.Tasks;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.DMP.UserInterfaceWpf.Interfaces
{
    public interface IDMPDataSelectionViewModel : INotification
    {
        Task UpdateDMPSessionAsync(IDMPSession dmpSession);
    }
}
