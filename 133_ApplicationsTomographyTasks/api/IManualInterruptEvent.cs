// Added: the command by which the user asks a manual interrupt for an image, written from its callers.
using System;

namespace Applications.Tomography.Tasks.Data
{
    public interface IManualInterruptEvent
    {
        event EventHandler AcquireImageRequested;
    }
}
