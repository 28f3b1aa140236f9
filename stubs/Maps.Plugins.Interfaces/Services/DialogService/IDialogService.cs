// Stands in for the Maps host's dialog service; the host hands it in.
using System;

namespace Maps.Plugins.Interfaces.Services.DialogService
{
    public interface IDialogService
    {
        /// <summary>Shows a waiting dialog until the returned object is disposed.</summary>
        IDisposable ShowWaitingDialog(string title, string message);

        void ShowCustomDialog(ICustomDialog dialog);
    }
}
