using System;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    /// <summary>
    /// Tells the owner of a non-modal dialog that the dialog closed.
    /// </summary>
    public interface INonModalDialogWindowStateService
    {
        event EventHandler Closed;

        void NotifyDialogClosed();
    }
}
