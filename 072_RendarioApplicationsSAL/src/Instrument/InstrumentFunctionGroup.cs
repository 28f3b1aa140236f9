using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.InstrumentServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>
    /// Main class of Instrument Function Group.
    /// </summary>
    public class InstrumentFunctionGroup : FunctionGroup, IInstrument
    {
        /// <summary>
        /// Generating the required Action for putting the microscope in Sleep mode and waking up the microscope.
        /// </summary>
        private OperatingStateControl operatingMode;

        /// <summary>
        /// Current session information.
        /// </summary>
        private ISessionInformation session;

        /// <summary>
        /// Connection to the alias list.
        /// </summary>
        private OMObjectAlignmentsAliasList aliasList;

        /// <summary>
        /// Connection to the user data functionality.
        /// </summary>
        private OMObjectUserData userData;
        /// <summary>
        /// Built in InitializeInstrumentFunctionGroup and exposed unchanged through
        /// ReadyForProcessing.
        /// </summary>
        private IReadyForProcessing readyForProcessing;

        /// <summary>
        /// Builds every helper from the object model paths. Both configuration and this class's own
        /// Initialize override stay unused, so setup happens only here.
        /// </summary>
        public void InitializeInstrumentFunctionGroup(ISALConfiguration configuration,
            ISessionInformation sessionInfo)
        {
            // Creating the operating state control
            operatingMode = new OperatingStateControl(sessionInfo, "Instrument");

            // Create the alias list
            this.aliasList = new
                OMObjectAlignmentsAliasList(sessionInfo, "Instrument.Service.Alignments.AliasList");

            // Create userdata handling
            this.userData = new OMObjectUserData(sessionInfo);

            //Create ReadyForProcessing;
            readyForProcessing = SalLogger.Create<ReadyForProcessing, IReadyForProcessing>(sessionInfo,
                $"Instrument.ExtendedControl.PlatformStatus.ReadyForProcessing");

            
            //Create ReadyForHighPerformance
            readyForHighPerformance = SalLogger.Create<ReadyForHighPerformance, IReadyForHighPerformance>(sessionInfo,
                $"Instrument.ExtendedControl.PlatformStatus.ReadyForHighPerformance");

            // Must be set before any Get... factory runs, because each factory passes this session
            // to the wrapper it creates.
            session = sessionInfo;
        }

        /// <summary>
        /// A new instance of the <see cref="InstrumentFunctionGroup"/> class is created.
        /// </summary>
        /// <param name="configuration">The SAL configuration.</param>
        /// <param name="sessionInfo">The I session information.</param>
        public InstrumentFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo) :
            base(configuration, sessionInfo)
        {
            // Runs after the base constructor, so the base constructor must not touch
            // operatingMode, aliasList, userData or session.
            InitializeInstrumentFunctionGroup(configuration, sessionInfo);
        }


        /// <summary>
        /// Initialization of the functions group.
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Puts the system sleep.
        /// </summary>
        /// <exceptions>
        /// <exception cref="SALInstrumentException">Cannot put the system in sleep mode</exception>
        /// </exceptions>
        public void Sleep()
        {
            // Any failure is wrapped in SALInstrumentException and rethrown, so callers see only
            // that type.
            try
            {
                // Starts the sleep action obtained through operatingMode.
                SleepAction.Start();
            }
            catch (Exception ex)
            {
                SALInstrumentException sALInstrumentException = new SALInstrumentException("Cannot put the system in sleep mode", ex);
                // The caller name is empty, so the log entry carries no caller information.
                string caller = "";
                SalLogger.LogException(sALInstrumentException, caller);

                // Rethrows the wrapper, which keeps the original exception as InnerException.
                throw sALInstrumentException;
            }
        }

        /// <summary>
        /// Wakes up the system.
        /// </summary>
        /// <exceptions>
        /// <exception cref="SALInstrumentException">If the system cannot wake up.</exception>
        /// </exceptions>
        public void Wake()
        {
            // Wraps and rethrows failures in the same way as Sleep.
            try
            {
                // Starts the wake action obtained through operatingMode.
                WakeAction.Start();
            }
            catch (Exception ex)
            {
                var wrappedException = new SALInstrumentException("Cannot wake the system", ex);
                // The caller name is empty, so the log entry carries no caller information.
                string caller = "";
                SalLogger.LogException(wrappedException, caller);

                // Rethrows the wrapper, which keeps the original exception as InnerException.
                throw wrappedException;
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ControlItemFloat if it exist, if not it checks the Alias List and returns XTDomain.ControlItemFloat based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ControlItemFloat or null.</returns>
        public IControlItemFloat GetControlItemFloat(string keyName)
        {
            // Constructing the wrapper does not prove the key exists. IsAvailable decides that.
            ControlItemFloat controlItemFloat = new ControlItemFloat(this.session, keyName);
            // A direct object model item wins over an alias with the same key.
            if (controlItemFloat.IsAvailable)
            {
                return controlItemFloat;
            }
            else
            {
                // The alias result is cast to the concrete type, so null passes through, but an
                // item of another type throws InvalidCastException.
                return (ControlItemFloat)this.aliasList.GetAliasItem(keyName);
            }
        }

        /// <summary>
        /// Get control item that is a float pair (Example StageX,StageY).
        /// This will return a ControlItemFloatPair if it exist, if not it checks the Alias List and returns XTDomain.ControlItemFloat based on the alias item.
        /// </summary>
        /// <param name="keyname">Key for the setting.</param>
        /// <returns>Either a ControlItemFloatPair or null.</returns>
        public IControlItemFloatPair GetControlItemFloatPair(string keyname)
        {
            // The pair is read from the sub-items named "First" and "Second" under keyname.
            ControlItemFloatPair controlItemFloatPair = new ControlItemFloatPair(this.session, keyname, "First", "Second");
            // A direct item wins over an alias with the same key.
            if (controlItemFloatPair.IsAvailable)
            {
                return controlItemFloatPair;
            }
            else
            {
                // The alias result is cast to the concrete pair type, so null passes through, but
                // any other type throws InvalidCastException.
                return (ControlItemFloatPair)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Gets a IControlItemFloatPair with auto save behaviour. The subobjects
        /// First and Second of the XTDomain object model will be stored in permanent memory after change.
        /// This is different to GetControlItemFloatPair(string keyname) which will only store
        /// both values together.
        /// </summary>
        /// <param name="keyname">The keyname of the shm/om item.</param>
        /// <returns>IControlItemFloatPair The object.</returns>
        public IControlItemFloatPair GetControlItemFloatPairMemoryTableAutoSave(string keyname)
        {
            // Uses the auto-save wrapper, which is built with the same "First" and "Second"
            // sub-item names as GetControlItemFloatPair.
            IControlItemFloatPair controlItemFloatPair = new
                ControlItemFloatPairMemoryTableAutoSave(this.session, keyname, "First", "Second");
            // A direct item wins over an alias with the same key.
            if (controlItemFloatPair.IsAvailable)
            {
                return controlItemFloatPair;
            }
            else
            {
                // The alias fallback is cast to ControlItemFloatPair rather than the auto-save
                // type, so an alias hit has no auto-save behavior.
                return (ControlItemFloatPair)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ControlItemBoolean if it exist, if not it checks the Alias List and returns XTDomain.ControlItemBoolean based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ControlItemBoolean or null.</returns>
        public IControlItemBoolean GetControlItemBoolean(string keyname)
        {
            // Checks the direct item before falling back to the alias list.
            ControlItemBoolean controlItemBoolean = new ControlItemBoolean(this.session, keyname);
            if (controlItemBoolean.IsAvailable)
            {
                return controlItemBoolean;
            }
            else
            {
                // The alias result is cast to ControlItemBoolean, so null passes through, but any
                // other type throws InvalidCastException.
                return (ControlItemBoolean)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ControlItemInteger if it exist, if not it checks the Alias List and returns XTDomain.ControlItemInteger based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ControlItemInteger or null.</returns>
        public IControlItemInteger GetControlItemInteger(string keyname)
        {
            // Checks the direct item before falling back to the alias list.
            ControlItemInteger controlItemInteger = new ControlItemInteger(this.session, keyname);
            if (controlItemInteger.IsAvailable)
            {
                return controlItemInteger;
            }
            else
            {
                // The alias result is cast to ControlItemInteger, so null passes through, but any
                // other type throws InvalidCastException.
                return (ControlItemInteger)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ControlItemStringState if it exist, if not it checks the Alias List and returns XTDomain.ControlItemStringState based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ControlItemStringState or null.</returns>
        public IControlStringState GetControlItemStringState(string keyName)
        {
            // Uses ControlStringState, not a type named ControlItemStringState.
            ControlStringState controlStringState = new ControlStringState(this.session, keyName);
            if (controlStringState.IsAvailable)
            {
                return controlStringState;
            }
            else
            {
                // The alias result is cast to ControlStringState, so null passes through, but any
                // other type throws InvalidCastException.
                return (ControlStringState)this.aliasList.GetAliasItem(keyName);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ParameterFloat if it exist, if not it checks the Alias List and returns XTDomain.ParameterFloat based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ParameterFloat or null.</returns>
        public IParameterFloat GetParameterFloat(string keyname)
        {
            // Checks the direct item before falling back to the alias list.
            ParameterFloat parameterFloat = new ParameterFloat(this.session, keyname);
            if (parameterFloat.IsAvailable)
            {
                return parameterFloat;
            }
            else
            {
                // The alias result is cast to ParameterFloat, so null passes through, but any
                // other type throws InvalidCastException.
                return (ParameterFloat)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Get parameter that is a float pair (Example ShiftX,ShiftY).
        /// This will return a ControlItemFloatPair if it exist, if not it checks the Alias List and returns XTDomain.ParameterFloatPair based on the alias item.
        /// </summary>
        /// <param name="keyname">Key for the setting.</param>
        /// <returns>Either a ParameterFloatPair or null.</returns>
        public IParameterFloatPair GetParameterFloatPair(string keyname)
        {
            // No sub-item names are passed here, unlike the control item pair factories.
            ParameterFloatPair parameterFloatPair = new ParameterFloatPair(this.session, keyname);
            if (parameterFloatPair.IsAvailable)
            {
                return parameterFloatPair;
            }
            else
            {
                // The alias result is cast to ParameterFloatPair, so null passes through, but any
                // other type throws InvalidCastException.
                return (ParameterFloatPair)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ParameterBoolean if it exist, if not it checks the Alias List and returns XTDomain.ParameterBoolean based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ParameterBoolean or null.</returns>
        public IParameterBoolean GetParameterBoolean(string keyname)
        {
            // Checks the direct item before falling back to the alias list.
            ParameterBoolean parameterBoolean = new ParameterBoolean(this.session, keyname);
            if (parameterBoolean.IsAvailable)
            {
                return parameterBoolean;
            }
            else
            {
                // The alias result is cast to ParameterBoolean, so null passes through, but any
                // other type throws InvalidCastException.
                return (ParameterBoolean)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ParameterInteger if it exist, if not it checks the Alias List and returns XTDomain.ParameterInteger based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ParameterInteger or null.</returns>
        public IParameterInteger GetParameterInteger(string keyname)
        {
            // Checks the direct item before falling back to the alias list.
            ParameterInteger parameterInteger = new ParameterInteger(this.session, keyname);
            if (parameterInteger.IsAvailable)
            {
                return parameterInteger;
            }
            else
            {
                // The alias result is cast to ParameterInteger, so null passes through, but any
                // other type throws InvalidCastException.
                return (ParameterInteger)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a ParameterString if it exist, if not it checks the Alias List and returns XTDomain.ParameterString based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ParameterString or null.</returns>
        public IParameterString GetParameterString(string keyname)
        {
            // Checks the direct item before falling back to the alias list.
            ParameterString parameterString = new ParameterString(this.session, keyname);
            if (parameterString.IsAvailable)
            {
                return parameterString;
            }
            else
            {
                // The alias result is cast to ParameterString, so null passes through, but any
                // other type throws InvalidCastException.
                return (ParameterString)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Parameter Item system shared memory.
        /// This will return a PersistItem if it exist.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a ParameterData or null.</returns>
        public IPersistItem GetPersistItem(string keyname)
        {
            // Persist items have no alias fallback.
            PersistItem PersistItem = new PersistItem(this.session, keyname);
            if (PersistItem.IsAvailable)
            {
                return PersistItem;
            }
            // Returns null whenever the item is not available.
            return null;
        }

        /// <summary>
        /// Gets a parameter table 2D to 2D item.
        /// </summary>
        /// <param name="keyname">Key for the setting.</param>
        /// <returns>Either a IParameterTable2D2DItem or null.</returns>
        public IParameterTable2D2DItem GetParameterTable2D2DItem(string keyname)
        {
            // Tables have no alias fallback.
            ParameterTable2D2DItem ParameterTable2D2DItem = new ParameterTable2D2DItem(this.session, keyname);
            if (ParameterTable2D2DItem.IsAvailable)
            {
                return ParameterTable2D2DItem;
            }
            // Returns null whenever the item is not available.
            return null;
        }

        /// <summary>
        /// Gets a parameter Table1D2D item.
        /// </summary>
        /// <param name="keyname">Key for the setting.</param>
        /// <returns>Table(1D2D) object.</returns>
        public ITable GetParameterTable1D2DItem(string keyname)
        {
            // Returns null whenever the item is not available, and there is no alias lookup.
            var ParameterTable1D2DItem = new ObjectModelTable1D2D(this.session, keyname);
            if (ParameterTable1D2DItem.IsAvailable)
            {
                return ParameterTable1D2DItem;
            }
            return null;
        }

        /// <summary>
        /// Gets a parameter Table1D1D item.
        /// </summary>
        /// <param name="keyname">Key for the setting.</param>
        /// <returns>Table(1D1D) object.</returns>
        public IParameterTable1D1DItem GetParameterTable1D1DItem(string keyname)
        {
            // Returns null whenever the item is not available, and there is no alias lookup.
            ObjectModelTable1D1D ParameterTable1D1DItem = new ObjectModelTable1D1D(this.session, keyname);
            if (ParameterTable1D1DItem.IsAvailable)
            {
                return ParameterTable1D1DItem;
            }
            return null;
        }

        /// <summary>
        /// Action item shared memory.
        /// This will return Action if it exist, if not it checks the Alias List and returns XTDomain.Action based on the alias item.
        /// </summary>
        /// <param name="keyName">The parameter keyName.</param>
        /// <returns>Either a Action or null.</returns>
        public ISalAction GetAction(string keyname)
        {
            // Checks the direct action before falling back to the alias list.
            Action Action = new Action(this.session, keyname);
            if (Action.IsAvailable)
            {
                return Action;
            }
            else
            {
                // The alias result is cast to Action, so null passes through, but any other type
                // throws InvalidCastException.
                return (Action)this.aliasList.GetAliasItem(keyname);
            }
        }

        /// <summary>
        /// Gets a control item.
        /// </summary>
        /// <param name="keyname">Key for the setting.</param>
        /// <returns>Control item object.</returns>
        public IControllable GetControlItem(string keyname)
        {
            // Unlike the other factories, this one never checks IsAvailable and never returns
            // null.
            ObjectModelControlItem ControlItem = new ObjectModelControlItem(this.session, keyname);
            {
                return ControlItem;
            }
        }

        /// <value>Shared memory action used to sleep the microscope.</value>
        public ISleep SleepAction
        {
            get
            {
                // Returns the same instance that was created in the constructor on every call.
                return operatingMode.SleepAction;
            }
        }

        /// <value>Shared memory action used to wake up the microscope.</value>
        public IWake WakeAction
        {
            get
            {
                // Returns the same instance that was created in the constructor on every call.
                return operatingMode.WakeAction;
            }
        }

        /// <summary>
        /// Get user data of external user application, that is stored in a persistent store of the microscope service.
        /// </summary>
        /// <param name="itemName">name of the userdata entry.</param>
        /// <returns>New object allowing the access to the specified servive or null if the functionality is not available.</returns>
        public object GetUserData(string itemName)
        {
            // Stays null when user data is not available.
            object result = null;
            // When user data is unavailable, this returns null without any error.
            if (this.userData.IsAvailable)
            {
                result = this.userData.GetUserData(itemName);
            }
            return result;
        }

        /// <summary>
        /// Set user data of external user application, that will be stored in a persistent store of the microscope service.
        /// Datastore can be queried by stage.SetupId. This data can be handled by several user applications.
        /// Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// CAUTION: Use from user application is discouraged.
        /// CAUTION: The Microscope persistent store is shared with other microscope owners. Only store unique data that doesn't conflict with other usage.
        /// </summary>
        /// <param name="itemName">name of the userdata entry.</param>
        /// <param name="value">New object allowing the access to the specified servive or null if the functionality is not available.</param>
        public void SetUserData(string itemName, object value)
        {
            // When user data is unavailable, the write is dropped with no error.
            if (this.userData.IsAvailable)
            {
                this.userData.SetUserData(itemName, value);
            }
        }

        /// <summary>
        /// Same as GetUserData should only be used by supplier.
        /// Get user data of system user application, that will be stored in a persistent store of the microscope service.
        /// Datastore can be queried by stage.SetupId. This data can be handled by several user applications.
        /// Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// CAUTION: Use from user application is discouraged.
        /// CAUTION: The Microscope persistent store is shared with other microscope owners. Only store unique data that doesn't conflict with other usage.
        /// </summary>
        /// <param name="itemName">name of the entry.</param>
        /// <returns>object or null if not available.</returns>
        public object GetSystemUserData(string itemName)
        {
            // Stays null when user data is unavailable.
            object result = null;
            if (this.userData.IsAvailable)
            {
                result = this.userData.GetSystemUserData(itemName);
            }
            return result;
        }

        /// <summary>
        /// Same as GetUserData should only be used by supplier.
        /// Set user data of external user application, that will be stored in a persistent store of the microscope service.
        /// Datastore can be queried by stage.SetupId. This data can be handled by several user applications.
        /// Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// CAUTION: Use from user application is discouraged.
        /// CAUTION: The Microscope persistent store is shared with other microscope owners. Only store unique data that doesn't conflict with other usage.
        /// </summary>
        /// <param name="itemName">name of the userdata entry.</param>
        /// <param name="value">New object allowing the access to the specified servive or null if the functionality is not available.</param>
        public void SetSystemUserData(string itemName, object value)
        {
            // When user data is unavailable, the write is dropped with no error.
            if (this.userData.IsAvailable)
            {
                this.userData.SetSystemUserData(itemName, value);
            }
        }

        /// <summary>
        /// The root path is fixed, and only keyname varies from call to call. Each call builds a
        /// new wrapper.
        /// </summary>
        public IInstrumentParameterPersistence GetMicroscopePersistency(string keyname)
        {
            // The item is created without checking IsAvailable first.
            return new ObjectModelMicroscopePersistence(session, "Instrument.Alignments.MicroscopePersistency", keyname);
        }

        /// <summary>
        /// Assigned only in InitializeInstrumentFunctionGroup.
        /// </summary>
        private IReadyForHighPerformance readyForHighPerformance;

        public IReadyForHighPerformance ReadyForHighPerformance
        {
            get { return readyForHighPerformance; }
        }

        public IReadyForProcessing ReadyForProcessing
        {
            get { return readyForProcessing; }
        }
    }

    /// <summary>
    /// Generating the required Action for sleeping the microscope.
    /// </summary>
    public class OMObjectInstrumentSleep : ObjectModelAction, ISleep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectInstrumentSleep"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the shared memory item.</param>
        internal OMObjectInstrumentSleep(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Puts the system sleep.
        /// </summary>
        internal void Sleep()
        {
            // The call may fail if the instrument service is busy etc.
            // We do not handle such exceptions here, they should be handled
            // by the calling component.
            Rendario.XT.Common.gen.IAction instrumentSleep = (Rendario.XT.Common.gen.IAction)this.OMObject;
            // Logs the call before starting, so an attempt is logged even if Start then throws.
            this.LogObjectModelMethodCall("Sleep");
            // Blocks until the action completes. Errors reach the caller unwrapped.
            instrumentSleep.Start(enCallType.enBlocking);
        }
    }

    /// <summary>
    /// Generating the required Action for waking up the microscope.
    /// </summary>
    internal class OMObjectInstrumentWake : ObjectModelAction, IWake
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectInstrumentWake"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the shared memory item.</param>
        public OMObjectInstrumentWake(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Wakes up the system.
        /// </summary>
        public void Wake()
        {
            // The call may fail if the instrument service is busy etc.
            // We do not handle such exceptions here, they should be handled
            // by the calling component.
            Rendario.XT.Common.gen.IAction instrumentWake = (Rendario.XT.Common.gen.IAction)this.OMObject;
            // Logs the call before starting, so an attempt is logged even if Start then throws.
            this.LogObjectModelMethodCall("Wake");
            // Blocks until the action completes. Errors reach the caller unwrapped.
            instrumentWake.Start(enCallType.enBlocking);
        }
    }

    /// <summary>
    /// Generating the object model and the functionality for the setting and storing user data in a persistent store
    /// attached to the microscope service.
    /// </summary>
    internal class OMObjectUserData : ObjectModelObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OMObjectUserData"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        public OMObjectUserData(ISessionInformation sessionInfo) : base(sessionInfo, "Instrument.Service.UserData")
        {
        }

        /// <summary>
        /// Writes user data to service (cached).
        ///Set user data of external user application, that will be stored in a persistent store of the microscope service.
        ///Data store is queried by stage.SetupId. This data can be handled by several user applications.
        ///Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// </summary>
        /// <param name="itemName">Name of the userdata item.</param>
        /// <param name="value">Bytes to store.</param>
        public void SetUserData(string itemName, object value)
        {
            // The cast throws InvalidCastException if the underlying object is not IUserData.
            IUserData userData = (IUserData)this.OMObject;
            userData.SetUserData(itemName, value);
        }

        /// <summary>
        /// get user data of external user application, that is stored in a persistent store of the microscope service.
        /// Data store is queried by stage.SetupId. This data can be handled by several user applications.
        /// Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// </summary>
        /// <param name="itemName">Name of the userdata item.</param>
        /// <returns>
        /// Object or null if not available.
        /// </returns>
        public object GetUserData(string itemName)
        {
            // The value is handed back exactly as the service returns it.
            IUserData userData = (IUserData)this.OMObject;
            return userData.GetUserData(itemName);
        }

        /// <summary>
        /// Writes user data to service (cached).
        /// Set user data of a system user application, that will be stored in a persistent store of the microscope service.
        /// Data store is queried by stage.SetupId. This data can be handled by several user applications.
        /// Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// </summary>
        /// <param name="itemName">Name of the userdata item.</param>
        /// <param name="value">Bytes to store.</param>
        public void SetSystemUserData(string itemName, object value)
        {
            // Uses the system store, which is kept apart from SetUserData.
            IUserData userData = (IUserData)this.OMObject;
            userData.SetSystemUserData(itemName, value);
        }

        /// <summary>
        /// get user data of a system user application, that is stored in a persistent store of the microscope service.
        /// Data store is queried by stage.SetupId. This data can be handled by several user applications.
        /// Microscope operator has to use admin permission to edit the contents of this persistent store.
        /// </summary>
        /// <param name="itemName">Name of the userdata item.</param>
        /// <returns>
        /// Object or null if not available.
        /// </returns>
        public object GetSystemUserData(string itemName)
        {
            // Reads from the system store, not from the user store.
            IUserData userData = (IUserData)this.OMObject;
            return userData.GetSystemUserData(itemName);
        }
    }

    /// <summary>
    /// Generating the required Action for sleeping and waking up the microscope.
    /// </summary>
    internal class OperatingStateControl
    {
        /// <summary>
        /// Object model node name of process objects
        /// </summary>
        private const string instrumentSleepObjectModelName = "Sleep";

        /// <summary>
        /// Object model name of process objects
        /// </summary>
        private const string instrumentWakeObjectModelName = "Wake";

        /// <summary>
        /// List to create the Action which will be able to put the microscope on Sleep mode
        /// </summary>
        private readonly ISleep objectModelInstrumentSleep;

        /// <summary>
        /// List to create the Action which will be able to wake up the microscope
        /// </summary>
        private readonly IWake objectModelInstrumentWake;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatingStateControl"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="instrumentObjectModelName">Name of the instrument object model.</param>
        internal OperatingStateControl(ISessionInformation sessionInfo, string instrumentObjectModelName)
        {
            // With "Instrument" passed in, this path becomes "Instrument.Sleep".
            string sleepStateOMObjetName = $"{instrumentObjectModelName}.{instrumentSleepObjectModelName}";
            this.objectModelInstrumentSleep = new OMObjectInstrumentSleep(sessionInfo, sleepStateOMObjetName);

            // With "Instrument" passed in, this path becomes "Instrument.Wake".
            string wakeStateOMObjectName = $"{instrumentObjectModelName}.{instrumentWakeObjectModelName}";
            this.objectModelInstrumentWake = new OMObjectInstrumentWake(sessionInfo, wakeStateOMObjectName);
        }

        /// <summary>
        /// Action which puts the microscope in Sleep mode
        /// </summary>
        /// <value>Instrument sleep action.</value>
        public ISleep SleepAction
        {
            get
            {
                return this.objectModelInstrumentSleep;
            }
        }

        /// <summary>
        /// Action which wakes up the microscope
        /// </summary>
        /// <value>Instrument wake up action.</value>
        public IWake WakeAction
        {
            get
            {
                return this.objectModelInstrumentWake;
            }
        }
    }

    /// <summary>
    /// Method: Reads or writes a Hint text that describes the consequences of a False state of parameterBoolean Ready for processing object model key
    ///Remarks:
    ///    XTApps needs to write a hint text describing the consequences of a False value 
    ///    of ReadyForProcessing object model key before reading
    /// <exception cref="System.Runtime.InteropServices.COMException">If the hintText is too long or the object model key is not not linked to the ReadyForProcessing object model key, an exception is thrown</exception>
    /// </summary>
    internal class ReadyForProcessing : ObjectModelParameterBoolean, IReadyForProcessing
    {
        /// <summary>
        /// The hint is created in the constructor and never replaced.
        /// </summary>
        private IHint hint;

        /// <summary>
        /// The hint path is fixed and does not depend on objectName.
        /// </summary>
        public ReadyForProcessing(ISessionInformation sessionInfo, string objectName) : base
            (sessionInfo, objectName)
        {
            // The instance is created through SalLogger.Create and typed as IHint.
            hint = SalLogger.Create<Hint, IHint>(sessionInfo,
                $"Instrument.ExtendedControl.PlatformStatus.ReadyForProcessingHint");
        }

        /// <summary>
        /// Returns the same hint instance on every access.
        /// </summary>
        public IHint Hint => hint;
    }

    /// <summary>
    /// Method: Reads or writes a Hint text that describes the consequences of a False state of parameterBoolean Ready for processing object model key
    ///Remarks:
    ///    XTApps needs to write a hint text describing the consequences of a False value 
    ///    of ReadyForProcessing object model key before reading
    /// <exception cref="System.Runtime.InteropServices.COMException">If the hintText is too long or the object model key is not not linked to the ReadyForProcessing object model key, an exception is thrown</exception>
    /// </summary>
    internal class ReadyForHighPerformance : ObjectModelParameterBoolean, IReadyForHighPerformance
    {
        /// <summary>
        /// The hint is created in the constructor and never replaced.
        /// </summary>
        private IHint hint;

        /// <summary>
        /// The hint path is fixed and does not depend on objectName.
        /// </summary>
        public ReadyForHighPerformance(ISessionInformation sessionInfo, string objectName) : base
            (sessionInfo, objectName)
        {
            // The instance is created through SalLogger.Create and typed as IHint.
            hint = SalLogger.Create<Hint, IHint>(sessionInfo,
                $"Instrument.ExtendedControl.PlatformStatus.ReadyForHighPerformanceHint");
        }

        /// <summary>
        /// Returns the same hint instance on every access.
        /// </summary>
        public IHint Hint => hint;
    }
}
