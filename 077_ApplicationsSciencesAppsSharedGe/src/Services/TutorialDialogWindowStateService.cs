/*
 * Lets a tutorial dialog report that it closed by raising Closed with null event arguments.
 */
using System;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services
{
    public class TutorialDialogWindowStateService : INonModalDialogWindowStateService
    {
        public event EventHandler Closed;

        public void NotifyDialogClosed()
        {
            Closed?.Invoke(this, null);
        }
    }
}
