/*
 * Hands out typed wrappers for object-model items by key path, and also provides sleep/wake
 * actions, user data access and two platform readiness flags. The constructor calls
 * InitializeInstrumentFunctionGroup, which builds the operating-state control, the alias list, the
 * user-data object and both readiness items, and stores the session that every getter later uses.
 * Most item getters build a wrapper for the key and, when it reports unavailable, fall back to the
 * alignments alias list. The persist and table getters return null instead.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.InstrumentServices;
using Rendario.Applications.SAL.OM;
using static Rendario.Applications.SAL.SalLogger;

namespace Rendario.Applications.SAL.Instrument
{
    public class InstrumentFunctionGroup : FunctionGroup, IInstrument
    {
        OperatingStateControl operatingMode;
        /// <summary>
        /// Session stored at initialization; every wrapper built by the getters below is bound to
        /// it.
        /// </summary>
        ISessionInformation session;
        /// <summary>
        /// Fallback lookup for getters whose directly built wrapper is unavailable under the
        /// requested key.
        /// </summary>
        OMObjectAlignmentsAliasList aliasList;
        OMObjectUserData userData;
        IReadyForProcessing readyForProcessing;
        IReadyForHighPerformance readyForHighPerformance;

        #region Construction and Initialization
        public void InitializeInstrumentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // "Instrument" is combined into the action paths "Instrument.Sleep" and
            // "Instrument.Wake".
            operatingMode = new OperatingStateControl(sessionInfo, "Instrument");
            aliasList = new OMObjectAlignmentsAliasList(sessionInfo, "Instrument.Service.Alignments.AliasList");
            userData = new OMObjectUserData(sessionInfo);
            // Each readiness item also creates its own hint item under the matching ...Hint path.
            readyForProcessing = Create<ReadyForProcessing, IReadyForProcessing>(sessionInfo, "Instrument.ExtendedControl.PlatformStatus.ReadyForProcessing");
            readyForHighPerformance = Create<ReadyForHighPerformance, IReadyForHighPerformance>(sessionInfo, "Instrument.ExtendedControl.PlatformStatus.ReadyForHighPerformance");
            session = sessionInfo;
        }
        public InstrumentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // The base constructor runs first, then all members are built here; the Initialize
            // override below is empty.
            InitializeInstrumentFunctionGroup(configuration, sessionInfo);
        }

        protected override void Initialize() { }
        #endregion Construction and Initialization

        #region IInstrument Members
        public void Sleep()
        {
            // Any failure is wrapped in SALInstrumentException, logged and rethrown, so callers
            // see the wrapper with the original as its inner exception.
            try { operatingMode.SleepAction.Start(); }
            catch (Exception ex)
            { SALInstrumentException saliex = new SALInstrumentException("Cannot put the system in sleep mode", ex); LogException(saliex, ""); throw saliex; }
        }

        public void Wake()
        {
            try
            {
                operatingMode.WakeAction.Start();
            }
            catch (Exception ex)
            {
                // Same wrap-log-rethrow pattern as Sleep, so the original error stays reachable as
                // the inner exception.
                SALInstrumentException saliex = new SALInstrumentException("Cannot wake the system", ex);
                LogException(saliex, "");
                throw saliex;
            }
        }

        public IControlItemFloat GetControlItemFloat(string keyName)
        {
            // Example: for a key with no live object, IsAvailable is false and the alias list is
            // asked for the same key. A null alias result casts to null, and an alias item of
            // another class throws InvalidCastException.
            var obj = new ControlItemFloat(session, keyName);
            return obj.IsAvailable ? obj : (ControlItemFloat)aliasList.GetAliasItem(keyName);
        }

        public IControlItemFloatPair GetControlItemFloatPair(string keyname)
        {
            var obj= new ControlItemFloatPair(session, keyname, "First", "Second");
            return obj.IsAvailable ? obj : (ControlItemFloatPair)aliasList.GetAliasItem(keyname);
        }

        public IControlItemFloatPair GetControlItemFloatPairMemoryTableAutoSave(string keyname)
        {
            IControlItemFloatPair obj = new ControlItemFloatPairMemoryTableAutoSave(session, keyname, "First", "Second");
            // The alias result is cast to ControlItemFloatPair, not this method's wrapper class,
            // so an alias item must be of that class or null.
            return obj.IsAvailable ? obj : (ControlItemFloatPair)aliasList.GetAliasItem(keyname);
        }

        public IControlItemBoolean GetControlItemBoolean(string keyname)
        {
            var obj = new ControlItemBoolean(session, keyname);
            return obj.IsAvailable ? obj : (ControlItemBoolean)aliasList.GetAliasItem(keyname);
        }

        public IControlItemInteger GetControlItemInteger(string keyname)
        {
            var obj = new ControlItemInteger(session, keyname);
            return obj.IsAvailable ? obj : (ControlItemInteger)aliasList.GetAliasItem(keyname);
        }

        public IControlStringState GetControlItemStringState(string keyName)
        {
            var obj = new ControlStringState(session, keyName);
            return obj.IsAvailable ? obj : (ControlStringState)aliasList.GetAliasItem(keyName);
        }

        public IParameterFloat GetParameterFloat(string keyname)
        {
            var obj = new ParameterFloat(session, keyname);
            return obj.IsAvailable ? obj : (ParameterFloat)aliasList.GetAliasItem(keyname);
        }

        public IParameterFloatPair GetParameterFloatPair(string keyname)
        {
            var obj = new ParameterFloatPair(session, keyname);
            return obj.IsAvailable ? obj : (ParameterFloatPair)aliasList.GetAliasItem(keyname);
        }

        public IParameterBoolean GetParameterBoolean(string keyname)
        {
            var obj = new ParameterBoolean(session, keyname);
            return obj.IsAvailable ? obj : (ParameterBoolean)aliasList.GetAliasItem(keyname);
        }

        public IParameterInteger GetParameterInteger(string keyname)
        {
            var obj = new ParameterInteger(session, keyname);
            return obj.IsAvailable ? obj : (ParameterInteger)aliasList.GetAliasItem(keyname);
        }

        public IParameterString GetParameterString(string keyname)
        {
            var obj = new ParameterString(session, keyname);
            return obj.IsAvailable ? obj : (ParameterString)aliasList.GetAliasItem(keyname);
        }

        public IPersistItem GetPersistItem(string keyname)
        {
            // Persist and table getters have no alias fallback: an unavailable key yields null.
            var obj = new PersistItem(session, keyname);
            return obj.IsAvailable ? obj : null;
        }

        public IParameterTable2D2DItem GetParameterTable2D2DItem(string keyname)
        {
            var obj = new ParameterTable2D2DItem(session, keyname);
            return obj.IsAvailable ? obj : null;
        }

        public ITable GetParameterTable1D2DItem(string keyname)
        {
            var obj = new ObjectModelTable1D2D(session, keyname);
            return obj.IsAvailable ? obj : null;
        }

        public IParameterTable1D1DItem GetParameterTable1D1DItem(string keyname)
        {
            var obj = new ObjectModelTable1D1D(session, keyname);
            return obj.IsAvailable ? obj : null;
        }

        public ISalAction GetAction(string keyname)
        {
            // Action is the SAL wrapper type here, because the System.Action delegate has no
            // constructor taking a session and key.
            var obj = new Action(session, keyname);
            return obj.IsAvailable ? obj : (Action)aliasList.GetAliasItem(keyname);

        }

        public IControllable GetControlItem(string keyname)
        {
            // Returned without an availability check or alias fallback, so even an unknown key
            // yields a wrapper.
            return new ObjectModelControlItem(session, keyname);
        }

        public ISleep SleepAction
        {
            // Returns the same instance created at initialization on every call.
            get { return operatingMode.SleepAction; }
        }

        public IWake WakeAction
        {
            get { return operatingMode.WakeAction; }
        }

        /// <summary>
        /// When the user-data object is unavailable, reads return null and writes are ignored
        /// without an error.
        /// </summary>
        public object GetUserData(string itemName)
        {
            object value = null;
            if (userData.IsAvailable)
            {
                value = userData.GetUserData(itemName);
            }
            return value;
        }

        public void SetUserData(string itemName, object value)
        {
            if (userData.IsAvailable)
            {
                userData.SetUserData(itemName, value);
            }
        }

        /// <summary>
        /// Uses the same availability guard as the user data accessors, but targets the system
        /// store on the same object.
        /// </summary>
        public object GetSystemUserData(string itemName)
        {
            object value = null;
            if (userData.IsAvailable)
            {
                value = userData.GetSystemUserData(itemName);
            }
            return value;
        }

        public void SetSystemUserData(string itemName, object value)
        {
            if (userData.IsAvailable)
            {
                userData.SetSystemUserData(itemName, value);
            }
        }

        public IInstrumentParameterPersistence GetMicroscopePersistency(string keyname)
        {
            // Builds a new persistence wrapper on each call, rooted at the fixed
            // MicroscopePersistency path with the key as item name, without an availability check.
            return new ObjectModelMicroscopePersistence(session, "Instrument.Alignments.MicroscopePersistency", keyname);
        }
        
        /// <summary>
        /// Both readiness properties return the instances built in
        /// InitializeInstrumentFunctionGroup.
        /// </summary>
        public IReadyForHighPerformance ReadyForHighPerformance => readyForHighPerformance;

        public IReadyForProcessing ReadyForProcessing => readyForProcessing;

        #endregion IInstrument Members
    }
}
