// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.InstrumentServices
{
    /// <summary>Implemented by InstrumentServiceFunctionGroup.</summary>
    public interface IInstrumentServices
    {
        IInstrumentAlarmService AlarmService { get; }
        InstrumentServices.IInstrumentInfo InstrumentInfo { get; }
        InstrumentServices.ISystemStatus SystemStatus { get; }
        IInstrumentSessionInfo InstrumentSessionInfo { get; }
    }
}
