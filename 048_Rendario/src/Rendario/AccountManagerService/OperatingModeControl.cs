/*
 * Holds the service's current operating mode, Productive or Service, and exposes COM methods that
 * switch it and notify subscribed COM clients. Switching to Service mode needs no password only
 * while an encoded timestamp in the registry is less than three hours old. Otherwise the caller
 * must retry with a password, and a correct password rewrites or deletes that timestamp. Switching
 * back to Productive first asks _ServiceTools which protected tools are running, so the client can
 * confirm before they are killed. Every real mode change goes through the Mode setter, which logs
 * it and queues one thread-pool callback per subscribed handler.
 */
using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace Rendario.AccountManagerService
{
    /// <summary>
    /// COM-creatable class with no generated class interface: clients use IOperatingModeControl for
    /// calls and receive OnModeChanged through IOperatingModeControlEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("33CA0679-4DDE-41AC-B68B-F8143561099D")]
    [ComSourceInterfaces(typeof(Rendario.AccountManagerService.Interface.IOperatingModeControlEvents))]
    [ComVisible(true)]
    public class OperatingModeControl : Interface.IOperatingModeControl
    {
        /// <summary>
        /// Must be non-null: every mode change and every caught exception is written to it.
        /// </summary>
        private Logger logger;
        private FeaturePolices featurePolices;
        /// <summary>
        /// Same value as the Guid attribute on the class.
        /// </summary>
        public const string ClassId = "33CA0679-4DDE-41AC-B68B-F8143561099D";


        internal OperatingModeControl(Logger _logger,  FeaturePolices _featurePolices)
        {
            logger = _logger;
            featurePolices = _featurePolices;
        }
        private _ServiceTools serviceTools;
        /// <summary>
        /// Must be called before either SwitchToProductiveMode method. Without it,
        /// SwitchToProductiveMode replies UnexpectedError, and
        /// SwitchToProductiveModeWithStoppingServiceTools logs the error but still switches to
        /// Productive.
        /// </summary>
        internal void SetReferenceToServiceTools(_ServiceTools tools)
        {
            serviceTools = tools;
        }

        /// <summary>
        /// Every instance starts in Productive mode.
        /// </summary>
        private OperatingMode currentOperatingMode = OperatingMode.Productive;
        public OperatingMode Mode {
            get
            {
                return currentOperatingMode;
            }
            // Only code in this assembly can assign the mode; COM clients go through the Switch
            // methods. Assigning the current value does nothing: no log line and no event.
            internal  set
            {
                if (currentOperatingMode != value)
                {
                    currentOperatingMode = value;
                    logger.ReportInfo("Mode changed to: " + value.ToString());

                    // Notification is queued, so the setter returns before any client has been
                    // called, and clients may be called in any order.
                    FireEventToAllExternalCOMClientsAsynchronously(value);
                }
            }
        }

        /// <summary>
        /// Replies Success when already in Service mode, NeedServiceModeProtectionPassword when the
        /// stored timestamp has expired (mode unchanged), otherwise switches and replies Success.
        /// </summary>
        public void SwitchToServiceMode(out SwitchOperatingModeReturnValues reply)
        {
            reply = SwitchOperatingModeReturnValues.Success;

            if (currentOperatingMode == OperatingMode.Service)
            {
                return;
            }
            // Example: a timestamp stored at 09:00 expires at 12:00, so a call at 11:59 switches
            // directly and a call at 12:01 needs SwitchToServiceModeWithPassword.
            if(LastPasswordOlderThenThreeHours())
            {
                reply = SwitchOperatingModeReturnValues.NeedServiceModeProtectionPassword;
                return;
            }

            Mode = OperatingMode.Service;
        }
        private bool LastPasswordOlderThenThreeHours()
        {
            DateTime lastSetPassword = GetLastSetPasswordTime();
            DateTime dateToCompare = lastSetPassword + new TimeSpan(3,0,0);   
            
            // Both the stored value and this comparison use local time from DateTime.Now. The test
            // is strict, so a call exactly three hours later still counts as fresh.
            if(dateToCompare < DateTime.Now)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Written and parsed with the invariant culture, so the stored text has the same form
        /// regardless of the machine's regional settings.
        /// </summary>
        private const string parseDateTimeFormatForLastSetPasswordTime = "yyyyMMdd-HHmmss";
        private const string registryValueForLastSetServiceModePassword = "LastSetSMPassword";
        private DateTime GetLastSetPasswordTime()
        {
            // Fallback when the value is missing or unreadable; it lies more than three hours
            // before any current time, so the password is then required.
            DateTime lastSetTime = new DateTime(2000, 1, 1);
            try
            {
                string encryptedLastSetPasswordTime = "";
                bool canBeRead = InternalServiceStuff.RegistryHelper.GetDataFromKeyValue<string>(DataType.AccountManager, "", registryValueForLastSetServiceModePassword, out encryptedLastSetPasswordTime);
                if (canBeRead)
                {
                    // Decoding shifts every character back by one. A malformed or tampered value
                    // makes ParseExact throw, which is logged below, and the fallback time is
                    // returned.
                    string decodedTimeString = CryptTimeString(encryptedLastSetPasswordTime, false);
                    lastSetTime = DateTime.ParseExact(decodedTimeString, parseDateTimeFormatForLastSetPasswordTime, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                logger.ReportError("GetLastSetPasswordTime Exception: " + ex.ToString());
            }
            return lastSetTime;
        }
        /// <summary>
        /// With keepUserSignedIn the current time is stored encoded, which starts a new three-hour
        /// window. Without it the value is deleted, so the next password-less switch is refused.
        /// Registry errors are only logged, so a correct password still switches the mode.
        /// </summary>
        private void SetLastSetPasswordTime(bool keepUserSignedIn)
        {
            try
            {
                if (keepUserSignedIn)
                {
                    string encryptedLastSetPasswordTime = CryptTimeString( DateTime.Now.ToString(parseDateTimeFormatForLastSetPasswordTime, System.Globalization.CultureInfo.InvariantCulture), true);
                    InternalServiceStuff.RegistryHelper.SetValue(DataType.AccountManager, "", registryValueForLastSetServiceModePassword, encryptedLastSetPasswordTime);
                }
                else
                {
                    InternalServiceStuff.RegistryHelper.DeleteValue(DataType.AccountManager, registryValueForLastSetServiceModePassword);
                }
            }
            catch (Exception ex)
            {
                logger.ReportError("SetLastSetPasswordTime Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Already in Service mode, replies Success without looking at the password. A wrong
        /// password replies WrongServiceModeProtectionPassword and leaves the stored timestamp
        /// untouched.
        /// </summary>
        public void SwitchToServiceModeWithPassword(out SwitchOperatingModeReturnValues reply, string password, bool keepUserSignedIn)
        {
            reply = SwitchOperatingModeReturnValues.Success;

            if (currentOperatingMode == OperatingMode.Service)
            {
                return;
            }

            if(IsServicePasswordCorrect(password, keepUserSignedIn))
            {
                Mode = OperatingMode.Service;
                return;
            }
            reply = SwitchOperatingModeReturnValues.WrongServiceModeProtectionPassword;
        }

        private bool IsServicePasswordCorrect(string password, bool keepUserSignedIn)
        {
            bool canBeSwitched = CheckPassword(password);
            if (canBeSwitched)
            {
                // The timestamp is updated only after a correct password.
                SetLastSetPasswordTime(keepUserSignedIn);
            }
            return canBeSwitched;
        }

        private bool CheckPassword(string password)
        {
            string result = "???";

            try
            {
                // The comparison value is the constant run through CryptTimeString in decode
                // direction. The match below is exact and case-sensitive.
                result = CryptTimeString("SERVICE_MODE_PASSWORD_PLACEHOLDER", false);
            }
            catch (Exception ex)
            {
                logger.ReportError("CheckPassword Exception: " + ex.ToString());
            }
            if (password == result)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shifts every UTF-16 character by +1 when encrypt is true and by -1 otherwise, so one
        /// call of each direction restores the input. Example: "12" encodes to "23" and decodes
        /// back to "12". A null argument throws at Length.
        /// </summary>
        internal string CryptTimeString(string timeString, bool encrypt)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder(timeString.Length);
            for(int i=0;i<timeString.Length;i++)
            {
                char newChar = (char)(timeString[i] + (encrypt ? 1 : -1));
                result.Append(newChar);
            }
            return result.ToString();
        }

        /// <summary>
        /// serviceToolsGoingToStop is empty unless the reply is NeedToConfirmStoppingServiceTools.
        /// In that case the mode is not changed and the client is expected to call
        /// SwitchToProductiveModeWithStoppingServiceTools after confirming.
        /// </summary>
        public void SwitchToProductiveMode(out SwitchOperatingModeReturnValues reply, out string[] serviceToolsGoingToStop)
        {
            reply = SwitchOperatingModeReturnValues.Success;
            serviceToolsGoingToStop = new string[] { };

            if (currentOperatingMode == OperatingMode.Productive)
            {
                return;
            }

            try
            {
                // Names come back sorted and with their ".exe" extension, one entry per
                // executable.
                List<string> result = serviceTools.GetListOfAllRunningProtectedServiceToolsNames();
                if (result.Count > 0)
                {
                    serviceToolsGoingToStop = result.ToArray();
                    reply = SwitchOperatingModeReturnValues.NeedToConfirmStoppingServiceTools;
                    return;
                }

                Mode = OperatingMode.Productive;
            }
            catch (Exception ex)
            {
                reply = SwitchOperatingModeReturnValues.UnexpectedError;
                logger.ReportError("SwitchToProductiveMode Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Does not check the current mode; when already Productive, the setter ignores the
        /// assignment. Single processes that cannot be killed are handled inside _ServiceTools, so
        /// the catch here covers errors such as a missing serviceTools reference.
        /// </summary>
        public void SwitchToProductiveModeWithStoppingServiceTools()
        {
            try
            {
                serviceTools.StopAllRunningProtectedServiceTools();
            }
            catch (Exception ex)
            {
                logger.ReportError("SwitchToProductiveModeWithStoppingServiceTools Exception: " + ex.ToString());
            }
            finally
            {
                // The switch happens in finally, so Productive mode is reached even when stopping
                // the tools fails.
                Mode = OperatingMode.Productive;
            }
           
        }

        /// <summary>
        /// Kept out of COM; clients subscribe through the event source interface.
        /// </summary>
        [ComVisible(false)]
        public delegate void ModeChangedHandler(OperatingMode mode);
        /// <summary>
        /// Guards modeChangedHandlerList. Subscribing, firing and dead-client removal from pool
        /// threads all take it.
        /// </summary>
        private object modeChangedHandlerListLocker = new object();

        /// <summary>
        /// A list of all external client-methods to call when FireOnModeChangedEvent
        /// is called.
        /// </summary>
        private List<ModeChangedHandler> modeChangedHandlerList = new List<ModeChangedHandler>();

        /// <summary>
        /// Handlers go into an explicit list so that a single dead client can be removed later.
        /// Subscribing the same handler twice stores it twice; remove drops one occurrence.
        /// </summary>
        public event ModeChangedHandler OnModeChanged
        {
            add
            {
                lock (modeChangedHandlerListLocker)
                {
                    modeChangedHandlerList.Add(value);
                }
            }
            remove
            {
                lock (modeChangedHandlerListLocker)
                {
                    modeChangedHandlerList.Remove(value);
                }
            }
        }

        /// <summary>
        /// Helper class to attach extra information to the current raised event at the 
        /// asynchronous call to the event clients.
        /// </summary>
        private class EventFiringInfo
        {
            /// <summary>
            /// Carries one handler and the mode it is to receive into its thread-pool work item.
            /// </summary>
            public ModeChangedHandler handler;
            public OperatingMode newMode;
        }
        /// <summary>
        /// Each handler gets its own work item, so a slow or hung client neither blocks the caller
        /// nor delays the other clients. Handlers are called against a snapshot of the list taken
        /// under the lock.
        /// </summary>
        private void FireEventToAllExternalCOMClientsAsynchronously(OperatingMode newMode)
        {
            try
            {
                lock (modeChangedHandlerListLocker)
                {
                    if (modeChangedHandlerList.Count > 0)
                    {
                        List<ModeChangedHandler> extraCopyOfEventList = new List<ModeChangedHandler>(modeChangedHandlerList);

                        foreach (ModeChangedHandler handler in extraCopyOfEventList)
                        {
                            EventFiringInfo eventFiringInfo = new EventFiringInfo();
                            eventFiringInfo.handler = handler;
                            eventFiringInfo.newMode = newMode;

                            ThreadPool.QueueUserWorkItem(new WaitCallback(FireEventToExternalCOMClient), eventFiringInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures while queueing end up here; errors from the handlers themselves
                // surface in FireEventToExternalCOMClient.
                logger.ReportError("Firing external event to all clients Exception: " + ex.ToString());
            }
        }
        /// <summary>
        /// Runs on a pool thread. A COMException or InvalidCastException marks the client as gone,
        /// and it is unsubscribed. Any other exception is only logged, and the handler stays
        /// subscribed.
        /// </summary>
        private void FireEventToExternalCOMClient(object stateInfo)
        {
            EventFiringInfo eventFiringInfo = (EventFiringInfo)stateInfo;
            try
            {
                logger.ReportInfo("Firing external event: " + eventFiringInfo.newMode.ToString());
                eventFiringInfo.handler(eventFiringInfo.newMode);
            }
            catch (System.Runtime.InteropServices.COMException exc)
            {
                // The HRESULT is printed as unsigned hex; for example an ErrorCode of -1 gives
                // "COMException(0xffffffff)".
                RemoveDeadCOMClientFromEventMap(eventFiringInfo.handler, string.Format("COMException(0x{0:x})", (uint)exc.ErrorCode));
            }
            catch(InvalidCastException)
            {
                RemoveDeadCOMClientFromEventMap(eventFiringInfo.handler, "InvalidCastException");
            }
            catch (Exception ex)
            {
                logger.ReportError("Firing external event Exception: " + ex.ToString());
            }
        }
        private void RemoveDeadCOMClientFromEventMap(ModeChangedHandler handler, string issue)
        {
            // Takes the lock only for the removal itself. The handler is removed once, so a client
            // subscribed twice keeps one entry.
            logger.ReportWarning(string.Format("Firing external event {0} - remove dead client from event list", issue));

            lock (modeChangedHandlerListLocker)
            {
                modeChangedHandlerList.Remove(handler);
            }
        }



        #region .NET COM Interop
        /* Mit dieser Klasse wird ein .NET Interface für
           COM-Clients angeboten. Aufgrund des Interfaces
           im IDL-File wird normalerweise das .NET Interface
           von einem COM-Client direkt verwendet und auf diesem
           Weg gesucht (QI).
           Nichts desto trotz bietet das Design das Bereitstellen
           eines CoClass Factory Objekts an, welches diese
           Instanz erzeugt.
           Wenn dieser Service als .EXE kompiliert wird, müssen
           die Klassen registriert werden. Dies passiert über
           die folgenden zwei COM friendly-time Funktionen:
           public static void Register(Type t)
           public static void Unregister(Type t)
         */
        #region COM friendly-time Registrierfunktionen
        /// <summary>
        /// com-aufrufbar Funktion, mit welcher eine Klasse an einer Interface registriert wird,
        /// welche von COM angeboten wird. Der Registry-Eintrag ist der folgende:
        /// ProgID/CLSID/Implemented Categories/{.NET Category ID) = Interface-System.Object
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            try
            {
                // Registers the type as a COM class served by a local service under this fixed
                // Guid and name. The same Guid is passed by Unregister and by the other COM
                // classes of this service.
                COMHelper.RegasmRegisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"), "CyviNia");
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                // The message goes to the console for the registration tool, and the exception is
                // rethrown so registration fails.
                throw ex;
            }
        }

        /// <summary>
        /// Com-aufrufbar Funktion, welche die CLSID-Registry-Zweige aus der ProgID, welche
        /// den Interface .NET Component Category ID - Zweig löscht (wenn letztere leer ist).
        /// (Umkehroperation zu "Register")
        /// </summary>
        /// <param name="t">.NET Typ der Klasse.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction]
        public static void Unregister(Type t)
        {
            try
            {
                // Uses the same Guid as Register.
                COMHelper.RegasmUnregisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"));
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                // Rethrown so that unregistration fails visibly.
                throw ex;
            }
        }
        #endregion
        
        #endregion

    }
}
