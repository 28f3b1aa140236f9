/*
 * Groups the instrument services behind IInstrumentServices. The alarm service is created during
 * construction, under an object name built from the two constants. Instrument info and session
 * info are created on first read from the base SessionInfo and then reused. SystemStatus returns
 * null.
 */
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
        #region IInstrumentServices

        public void InitializeInstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // Joins the constants with a dot, giving "Instrument.Service.MessageList".
            var objectName = string.Format("{0}.{1}", instrumentServiceObjectModelName, messageListObjectModelName);
            alarmService = new AlarmService(sessionInfo, objectName);
        }

        public InstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base (configuration, sessionInfo)
        {
            // Runs after the base constructor, so the group starts with an alarm service. Calling
            // the public initializer again replaces it with a new instance, and handlers on the
            // old one stay with the old one.
            InitializeInstrumentServiceFunctionGroup(configuration, sessionInfo);
        }


        public IInstrumentAlarmService AlarmService
        {
            get 
            {
                if (alarmService == null)
                {
                    throw new SALException("AlarmService is not available");
                }

                return this.alarmService;
            }
        }

        public IInstrumentInfo InstrumentInfo
        {
            get
            {
                if (this.instrumentInfo == null)
                {
                    // Built on first read and cached, so later reads return the same instance.
                    this.instrumentInfo = new InstrumentInfo(this.SessionInfo);
                }

                return this.instrumentInfo;
            }
        }



        public IInstrumentSessionInfo InstrumentSessionInfo
        {
            get
            {
                if (instrumentSessionInfo == null)
                {
                    this.instrumentSessionInfo = new InstrumentSessionInfo(SessionInfo);
                }
                return this.instrumentSessionInfo;
            }
        }

        /// <summary>
        /// Always null, so callers must check before use.
        /// </summary>
        public ISystemStatus SystemStatus { get { return null; } }

        #endregion
    }
}
