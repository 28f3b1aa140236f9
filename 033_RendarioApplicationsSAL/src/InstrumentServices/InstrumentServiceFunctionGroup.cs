/*
 * Groups the instrument's common services behind one object. The constructor builds the alarm
 * service and session info at once, from object names under Instrument.Service. InstrumentInfo and
 * SystemStatus are created on first read and then reused, so their object-model lookups happen
 * only when a caller asks for them.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Instrument;

namespace Rendario.Applications.SAL.InstrumentServices
{
/// <summary>
///     Contains methods which provide access to common services.
/// </summary>
public class InstrumentServiceFunctionGroup : FunctionGroup, IInstrumentServices
{
    private const string instrumentServiceObjectModelName = "Instrument.Service";
    private const string messageListObjectModelName = "MessageList";
    private const string sessionInfoObjectModelName = "Session";
    private IInstrumentAlarmService alarmService;

    private IInstrumentInfo instrumentInfo;
    private IInstrumentSessionInfo instrumentSessionInfo;
    private ISystemStatus systemStatus;

    public void InitializeInstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
    {
        // Yields "Instrument.Service.MessageList" and "Instrument.Service.Session" from the
        // constants above.
        string alarmServiceObjectModelFullName = string.Format("{0}.{1}", instrumentServiceObjectModelName, messageListObjectModelName);
        string instrumentSessionInfoObjectModelFullName = string.Format("{0}.{1}", instrumentServiceObjectModelName, sessionInfoObjectModelName);
        alarmService = new AlarmService(sessionInfo, alarmServiceObjectModelFullName);
        instrumentSessionInfo = new InstrumentSessionInfo(sessionInfo, instrumentSessionInfoObjectModelFullName);
    }

    public InstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        : base(configuration, sessionInfo)
    {
        // Both eagerly built services exist once construction returns.
        InitializeInstrumentServiceFunctionGroup(configuration, sessionInfo);
    }

    protected override void Initialize()
    {
    }

    public IInstrumentAlarmService AlarmService
    {
        get
        {
            // The field is set in the constructor, so this guard fires only if that assignment
            // never happened.
            if (alarmService == null)
            {
                throw new SALException("AlarmService is not available");
            }
            return alarmService;
        }
    }

    public IInstrumentInfo InstrumentInfo
    {
        get
        {
            if (instrumentInfo == null)
            {
                // Built on first access; constructing InstrumentInfo reads all of its values from
                // the instrument at this moment.
                instrumentInfo = new InstrumentInfo(SessionInfo);
            }
            return instrumentInfo;
        }
    }

    public ISystemStatus SystemStatus
    {
        get
        {
            if (systemStatus == null)
            {
                // Built on first access, and that construction also subscribes it to the platform
                // status event.
                systemStatus = new SystemStatus(SessionInfo);
            }
            return systemStatus;
        }
    }

    public IInstrumentSessionInfo InstrumentSessionInfo
    {
        get { return instrumentSessionInfo; }
    }
} // End of class InstrumentServiceFunctionGroup
}
