using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using System;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Instrument entry point that creates new control items and parameters for each request under
    /// the stored session.
    /// </summary>
    public class InstrumentFunctionGroup : FunctionGroup, IInstrument
    {
        private readonly IWake wakeAction;
        private readonly ISleep sleepAction;

        #region construction
        const string instrumentObjectModelName = "Instrument";

        private ISessionInformation session;
        private SalProxyHelper<ReadyForProcessing, IReadyForProcessing> readyForProcessing;
		private SalProxyHelper<ReadyForHighPerformanceProcessing, IReadyForHighPerformance> readyForHighPerformance;
		/// <summary>
		/// Only stores the session; the configuration is ignored.
		/// </summary>
		public void InitializeInstrumentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            session = sessionInfo;
        }

        public InstrumentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // Empty object names are passed, so these actions are not tied to any object-model
            // item.
            wakeAction = new WakeActionImpl(sessionInfo, string.Empty);
            sleepAction = new SleepActionImpl(sessionInfo, string.Empty);

            // The session must be stored before any getter below runs, because every factory uses
            // it.
            InitializeInstrumentFunctionGroup(configuration, sessionInfo);
            readyForProcessing = new SalProxyHelper<ReadyForProcessing, IReadyForProcessing>(new ReadyForProcessing());
			readyForHighPerformance = new SalProxyHelper<ReadyForHighPerformanceProcessing, IReadyForHighPerformance>(new ReadyForHighPerformanceProcessing());
		}

        /// <summary>
        /// No-op; SleepAction is a separate object and is not used here.
        /// </summary>
        public void Sleep()
        {
            return;
        }
		
		/// <summary>
		/// No-op, as Sleep is.
		/// </summary>
		public void Wake()
        {
            return;
        }

        /// <summary>
        /// Get the control item float.
        /// </summary>
        /// <param name="keyName">Name of the key.</param>
        /// <returns>oControlItemeFloat</returns>
        public IControlItemFloat GetControlItemFloat(string keyName)
        {
            // A new wrapper is created on every call, so callers do not share an instance or its
            // subscriptions.
            return new ControlItemFloat(session, keyName);
        }

        /// <summary>
        /// Get the control item float pair.
        /// </summary>
        /// <param name="keyname">Name of the oControlItemfloatpair.</param>
        /// <returns>oControlItemFloatpair</returns>
        public IControlItemFloatPair GetControlItemFloatPair(string keyname)
        {
            // The two halves of the pair are named "First" and "Second".
            return new ControlItemFloatPair(session, keyname, "First", "Second");
        }

        /// <summary>
        /// Get the oMemorytable control item floatpair.
        /// </summary>
        /// <param name="keyname">Name of the oMemorytablecontrol itemfloatpair.</param>
        /// <returns>oControlItemFloatpair</returns>
        public IControlItemFloatPair GetControlItemFloatPairMemoryTableAutoSave(string keyname)
        {
            // Always null, so callers must handle a missing item.
            return null;
        }

        /// <summary>
        /// Get the control item boolean.
        /// </summary>
        /// <param name="keyname">The key name.</param>
        /// <returns>IControlItemBoolean</returns>
        public IControlItemBoolean GetControlItemBoolean(string keyname)
        {
            return new ControlItemBoolean(session, keyname);
        }

        /// <summary>
        /// Get the control item integer.
        /// </summary>
        /// <param name="keyname">The key name.</param>
        /// <returns>IControlItemInteger</returns>
        public IControlItemInteger GetControlItemInteger(string keyname)
        {
            return new ControlItemInteger(session, keyname);
        }

        /// <summary>
        /// Gets the control string state.
        /// </summary>
        /// <param name="keyName">Name of the key.</param>
        /// <returns>IControlStringState</returns>
        public IControlStringState GetControlItemStringState(string keyName)
        {
            return new ControlStringState(session, keyName);
        }

        /// <summary>
        /// Get information about the parameter float with the key name
        /// </summary>
        /// <param name="keyname">The key name.</param>
        /// <returns>IParameterFloat</returns>
        public IParameterFloat GetParameterFloat(string keyname)
        {
          return new ParameterFloat(session, keyname);
        }

        /// <summary>
        /// Gets the parameterfloat pair.
        /// </summary>
        /// <param name="keyname">The keyname.</param>
        /// <returns>IParameterFloatpair</returns>
        public IParameterFloatPair GetParameterFloatPair(string keyname)
        {
          return new ParameterFloatPair(session, keyname);
        }

        /// <summary>
        /// Get the parameter boolean inforamtion.
        /// </summary>
        /// <param name="keyname">The key name.</param>
        /// <returns>IParameterBoolean</returns>
        public IParameterBoolean GetParameterBoolean(string keyname)
        {
          return new ParameterBoolean(session, keyname);
        }

        /// <summary>
        /// Get the parameter integer inforamtion.
        /// </summary>
        /// <param name="keyname">The key name.</param>
        /// <returns>IParameterInteger</returns>
        public IParameterInteger GetParameterInteger(string keyname)
        {
          return new ParameterInteger(session, keyname);
        }

        /// <summary>
        /// Get the parameter String inforamtion.
        /// </summary>
        /// <param name="keyname">The key name.</param>
        /// <returns>IParameterString</returns>
        public IParameterString GetParameterString(string keyname)
        {
          return new ParameterString(session, keyname);
        }

        public ISalAction GetAction(string keyname)
        {
          return new Action(session, keyname);
        }

        /// <summary>
        /// Get Persistence Item data
        /// </summary>
        public IPersistItem GetPersistItem(string keyname)
        {
          return new PersistItem(session, keyname);
        }

        /// <summary>
        /// Get Table 2D2D information
        /// </summary>
        /// <param name="keyname">the key name</param>
        /// <returns>IParameterTable2D2DItem</returns>
        public IParameterTable2D2DItem GetParameterTable2D2DItem(string keyname)
        {
            // Returned only when the table reports itself available, otherwise null; the two
            // getters below do the same.
            ParameterTable2D2DItem table = new ParameterTable2D2DItem(session, keyname);
            if (table.IsAvailable)
                return table;
            return null;
        }

        /// <summary>
        /// Get Table 1D2D information
        /// </summary>
        /// <param name="keyname">the key name</param>
        /// <returns>ITable</returns>
        public ITable GetParameterTable1D2DItem(string keyname)
        {
            ObjectModelTable1D2D table = new ObjectModelTable1D2D(session, keyname);
            if (table.IsAvailable)
                return table;
            return null;
        }

        /// <summary>
        /// Get Table 1D1D information
        /// </summary>
        /// <param name="keyname">the key name</param>
        /// <returns>IParameterTable1D1D</returns>
        public IParameterTable1D1DItem GetParameterTable1D1DItem(string keyname)
        {
            ObjectModelTable1D1D table = new ObjectModelTable1D1D(session, keyname);
            if (table.IsAvailable)
                return table;
            return null;
        }

        /// <summary>
        /// Gets the control item.
        /// </summary>
        /// <param name="keyname">The keyname.</param>
        /// <returns>oControlItembase</returns>
        public IControllable GetControlItem(string keyname)
        {
            return new ObjectModelControlItem(session, keyname);
        }

        /// <summary>
        /// Gets an action that sets the instrument into a sleep mode.
        /// </summary>
        public ISleep SleepAction
        {
            get { return sleepAction; }
        }

        /// <summary>
        /// Gets an action that starts the instrument if it is in a sleep mode.
        /// </summary>
        public IWake WakeAction
        {
            get { return wakeAction; }
        }

        /// <summary>
        /// Sets a cookie, i.e. a user defined value.
        /// </summary>
        /// <param name="itemName">The item name.</param>
        /// <param name="value">The value.</param>
        public void SetUserData(string itemName, object value)
        {
            //no sal implementation
        }

        /// <summary>
        /// Gets an already stored cookie.
        /// </summary>
        /// <param name="itemName">The item name.</param>
        /// <returns></returns>
        public object GetUserData(string itemName)
        {
            return null;
        }

        /// <summary>
        /// Sets a special cookie for microscope installations.
        /// </summary>
        /// <param name="itemName">The item name.</param>
        /// <param name="value">The value.</param>
        public void SetSystemUserData(string itemName, object value)
        {
            //no sal implementation
        }

        /// <summary>
        /// Gets a special cookie for microscope installations.
        /// </summary>
        /// <param name="itemName">The item name.</param>
        /// <returns></returns>
        public object GetSystemUserData(string itemName)
        {
            return null;
        }

        /// <summary>
        /// Gets the microscope persistence.
        /// </summary>
        /// <param name="keyname">The keyname.</param>
        /// <returns>IinstrumentParameterPersistence</returns>
        public IInstrumentParameterPersistence GetMicroscopePersistency(string keyname)
        {
            // Always reads under the fixed "Instrument.Alignments.MicroscopePersistency" root,
            // with the key underneath it.
            return new ObjectModelMicroscopePersistence(session, "Instrument.Alignments.MicroscopePersistency", keyname);
        }


        /// <summary>
        /// Get the information about Autoloader ready for high performance processing.
        /// </summary>
        /// <value>The ready for high performance.</value>
        public IReadyForHighPerformance ReadyForHighPerformance
        {
            get { return readyForHighPerformance.Proxy; }
        }

        /// <summary>
        /// Get the information about Autoloader ready for processing.
        /// </summary>
        /// <value>The ready for processing.</value>
        public IReadyForProcessing ReadyForProcessing
        {
            get { return readyForProcessing.Proxy; }
        }

        #endregion

        #region Private class

        private class SleepActionImpl : ObjectModelAction, ISleep
        {
            public SleepActionImpl(ISessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
            {

            }
        }
        private class WakeActionImpl : ObjectModelAction, IWake
        {
            public WakeActionImpl(ISessionInformation sessionInfo, string objectName)
                : base(sessionInfo, objectName)
            {

            }
        }
        #endregion
    }

	/// <summary>
	/// Ready value that follows the simulated chamber dock: it is true only while the chamber is
	/// not docked.
	/// </summary>
	public class ReadyForProcessing : ActualValueDefault<bool>, IReadyForProcessing
	{
		Hint hint = new Infrastructure.Hint();

		public ReadyForProcessing()
		{
			// The starting value inverts the dock state, as the handler below does.
			actualValue = !VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValue;
			// A static event holds this instance, so it stays subscribed for the life of the
			// simulation.
			VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValueChanged += new global::System.EventHandler<global::Rendario.EventArgs<bool>>(ChamberDocked_ActualValueChanged);
		}

		private void ChamberDocked_ActualValueChanged(object sender, global::Rendario.EventArgs<bool> e)
		{
			SetValue(!e.Data);
		}
		public IHint Hint
		{
			get
			{
				return hint;
			}
		}
	}

	/// <summary>
	/// True only when the chamber is undocked and the load-lock rough pump is off; it is recomputed
	/// on a change to either one.
	/// </summary>
	public class ReadyForHighPerformanceProcessing : ActualValueDefault<bool>, IReadyForHighPerformance
	{
		Hint hint = new Infrastructure.Hint();

		public ReadyForHighPerformanceProcessing()
		{
			// The starting value follows the same combined rule as the handler below.
			actualValue = !VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValue && !VacuumAndWaferExchangeSimulation.LoadlockRoughPumpActive.ActualValue;
			VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValueChanged += ChamberDockedRoughPump_ActualValueChanged;
			VacuumAndWaferExchangeSimulation.LoadlockRoughPumpActive.ActualValueChanged += ChamberDockedRoughPump_ActualValueChanged;
		}

		/// <summary>
		/// One handler serves both sources, reading both current values instead of the event data.
		/// </summary>
		private void ChamberDockedRoughPump_ActualValueChanged(object sender, global::Rendario.EventArgs<bool> e)
		{
			SetValue(!VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValue && !VacuumAndWaferExchangeSimulation.LoadlockRoughPumpActive.ActualValue);
		}

		public IHint Hint => hint;
	}

	class ControlItemFloat : ObjectModelControlItemFloat, IControlItemFloat
    {
        
        public ControlItemFloat(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        { 
           
        }
    }

    class ControlItemFloatPair : ObjectModelControlItemFloatPair, IControlItemFloatPair
    {

        public ControlItemFloatPair(ISessionInformation sessionInfo, string objectName, string first, string second)
            : base(sessionInfo,objectName, first, second)
        {

        }
    }

    class ControlItemBoolean : ObjectModelControlItemBoolean, IControlItemBoolean
    {

        public ControlItemBoolean(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            
        }
    }
}
