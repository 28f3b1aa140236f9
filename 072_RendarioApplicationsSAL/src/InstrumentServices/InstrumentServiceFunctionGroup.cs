/*
 * Groups the instrument service objects behind one function group. The alarm service is built in
 * the constructor on the message-list object. Instrument info, session info and system status are
 * created on first access from the base class's SessionInfo and reused after that.
 */
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.InstrumentServices
{
    public class InstrumentServiceFunctionGroup : FunctionGroup, IInstrumentServices
    {
        private const string instrumentServiceObjectModelName = "Instrument.Service";
        private const string messageListObjectModelName = "MessageList";
        private IInstrumentAlarmService alarmService;
        private IInstrumentInfo instrumentInfo;
        private IInstrumentSessionInfo instrumentSessionInfo;
        private ISystemStatus systemStatus;


        public void InitializeInstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // Joins the two names with a dot, giving "Instrument.Service.MessageList".
            string messageListObjectName = string.Format("{0}.{1}", instrumentServiceObjectModelName, messageListObjectModelName);
            alarmService = new AlarmService(sessionInfo, messageListObjectName);
        }

        
        public InstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) : base(configuration, sessionInfo)
        {
            InitializeInstrumentServiceFunctionGroup(configuration, sessionInfo);
        }

        /// <summary>
        /// Empty override; the setup happens through the constructor's call to
        /// InitializeInstrumentServiceFunctionGroup.
        /// </summary>
        protected override void Initialize()
        {
        }

        public IInstrumentAlarmService AlarmService
        {
            get
            {
                // The constructor assigns this field, so the exception is raised only if that
                // assignment did not take place.
                if (alarmService == null)
                    throw new SALException("AlarmService is not available");
                return alarmService;
            }
        }

        public IInstrumentInfo InstrumentInfo
        {
            get
            {
                if (instrumentInfo == null)
                    instrumentInfo = new InstrumentInfo(SessionInfo);
                return instrumentInfo;
            }
        }

        public IInstrumentSessionInfo InstrumentSessionInfo
        {
            // Same create-on-first-use pattern, written with the null-coalescing operator.
            get { return instrumentSessionInfo ?? (instrumentSessionInfo = new InstrumentSessionInfo(SessionInfo)); }
        }

        public ISystemStatus SystemStatus
        {
            get { return systemStatus ?? (systemStatus = new SystemStatus(SessionInfo)); }
        }
    }
}
