/*
 * Factory contract creating a manual interrupt task from the activity services and data, a pause
 * message and an interrupt event.
 */
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks.Manual
{
    public interface IManualInterruptTaskFactory
    {
        IManualInterruptTask CreateManualInterruptTask(ITomoActivityServices tomoActivityServices, ITomoActivityData tomoActivityData, string pauseMessage, IManualInterruptEvent manualInterruptEvent);
    }
}
