using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.InstrumentServices;

namespace Rendario.Applications.SAL.InstrumentServices
{
	/// <summary>
	/// Provides services that access the microscope instrument non-specifically.
	/// </summary>
	public class InstrumentServiceFunctionGroup : 
		FunctionGroup, IInstrumentServices
	{
		#region internals
		private const string instrumentServiceObjectModelName = "Instrument.Service";
		private const string messageListObjectModelName = "MessageList";
		private IInstrumentAlarmService alarmService;
		private IInstrumentInfo instrumentInfo;
		private IInstrumentSessionInfo instrumentSessionInfo;
		private ISystemStatus systemStatus;
		#endregion

		/// <summary>
		/// Only the alarm service is made eagerly; info, session info and status are made on first
		/// access.
		/// </summary>
		public void InitializeInstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
		{
			// Gives the object model name "Instrument.Service.MessageList".
			string instrumentMessageList =
				string.Format("{0}.{1}",
				instrumentServiceObjectModelName, messageListObjectModelName);

			alarmService = new AlarmService(sessionInfo, instrumentMessageList);
		}

		#region CTORs and DTor ------------------------------------------------------------

		/// <summary>
		/// Constructor
		/// </summary>
		public InstrumentServiceFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) :
			base(configuration, sessionInfo)
		{
			InitializeInstrumentServiceFunctionGroup(configuration, sessionInfo);
		}

		#endregion ------------------------------------------------------------------------

		/// <summary>
		/// Nothing to do here, as setup is done in the constructor.
		/// </summary>
		protected override void Initialize()
		{
			return;
		}

        #region IInstrumentServices Members ---------------------------------------------

		/// <summary>
		/// Returns a reference to the IInstrumentAlarmsService. The alarm service provides
		/// events that signal alarm conditions.
		/// </summary>
		public IInstrumentAlarmService AlarmService
		{
			get
			{
				if (alarmService == null)
				{
					throw new SALException("AlarmService is not available");
				}
				return alarmService;
			}
		}

		/// <summary>
		/// Returns a reference to the IInstrumentInfo. The Instrument info provides
		/// information about the type of microscope, stage and so on.
		/// </summary>
		public IInstrumentInfo InstrumentInfo
		{
			get
			{
				if (instrumentInfo == null)
				{
					// Built lazily on first access; this is the point where the instrument info
					// values are read from the server.
					instrumentInfo = new InstrumentInfo(SessionInfo);
				}
				return instrumentInfo;
			}
		}

		public IInstrumentSessionInfo InstrumentSessionInfo
		{
			get
			{
				// Lazy creation as above, written with the null-coalescing assignment form.
				return instrumentSessionInfo ?? (instrumentSessionInfo = new InstrumentSessionInfo(SessionInfo));
			}
		}

		public ISystemStatus SystemStatus
		{
			get
			{
				if (systemStatus == null)
				{
					systemStatus = new SystemStatus(SessionInfo);
				}
				return systemStatus;
			}
		}
		#endregion
	}
}
