// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by AlarmService.</summary>
    public interface IInstrumentAlarmService
    {
        event System.EventHandler<EventArgs<MessageEntry>> AlarmAdded;
        event System.EventHandler<EventArgs<int>> AlarmRemoved;
        event System.EventHandler<System.EventArgs> Cleared;
    }
}
