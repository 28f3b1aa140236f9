/*
 * Runs the account-management components as a Windows service. The constructor sets process-wide
 * COM security. OnStart then creates the shared log writer, registers five class factories as
 * suspended and resumes them together, builds the singleton component objects and wires them to
 * each other, and finally sets serviceIsStartedThreadEvent. OnStop revokes every registration that
 * holds a non-zero cookie. Off Windows the COM calls are skipped, and CreateClassObjectsOnFirstUse
 * builds the singletons on demand when no service start has done so; Logger reads the writer
 * through LogWriter.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using Rendario.Infra.LogWriter;
using Rendario.AccountManagerService;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;

namespace InternalServiceStuff
{
    public class COMService : ServiceBase
    {
        public const string AppId = "64287DAD-DA3A-4461-A7DE-C5330896109C";
        public const string myServiceName = "CyviNia";
        /// <summary>
        /// Process-wide singletons: logWriter stays null if InitializeLogger fails, and the five
        /// component instances stay null until
        /// CreateAllServiceFunctionalSingletonObjectsAndBindThemTogether assigns them.
        /// </summary>
        internal static FilteredCircularFileLogWriter logWriter = null;
        internal static UserAccounts userAccountsInstance = null;
        internal static UserAccountManagerAccessor userAccountManagerAccessorInstance = null;
        internal static FeaturePolices featurePolicesInstance = null;
        internal static OperatingModeControl operatingModeControlInstance = null;
        internal static _ServiceTools serviceToolsInstance = null;

        /// <summary>
        /// Manual reset, so once set it stays signaled and every later WaitOne(0) returns true;
        /// CreateClassObjectsOnFirstUse also locks on this object to serialize its first-use check.
        /// </summary>
        internal static EventWaitHandle serviceIsStartedThreadEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// Registration cookies from CoRegisterClassObject; zero means not registered, which
        /// RevokeAllCoClassObjectsRegistration relies on to skip entries.
        /// </summary>
        private int _cookieOperatingModeControlObj = 0;
        private int _cookieUserAccountsObj = 0;
        private int _cookieFeaturePolicesObj = 0;
        private int _cookieServiceToolsObj = 0;
        private int _cookieUserAccountManagerAccessorObj = 0;

        private System.ComponentModel.IContainer components;

        public COMService()
        {
            InitializeComponent();

            // There is no COM runtime off Windows: the class objects are then reached in-process.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            // COM accepts this call once per process and only before interfaces are marshaled, so
            // it runs here, ahead of any registration in OnStart; -1 lets COM pick the
            // authentication services, PKT_PRIVACY authenticates and encrypts each call, and
            // IDENTIFY lets the server identify callers without impersonating them.
            int hResult = COMNative.CoInitializeSecurity(IntPtr.Zero,
                                               -1, //number of entries in AuthSvc 
                                               IntPtr.Zero, //pointer to AuthSvc array
                                               IntPtr.Zero, //reserved for future use
                                               RPC_C_AUTHN_LEVEL.PKT_PRIVACY,
                                               RPC_C_IMP_LEVEL.IDENTIFY,
                                               IntPtr.Zero, //pAuthList used for DCOM only
                                               EOLE_AUTHENTICATION_CAPABILITIES.SECURE_REFS | EOLE_AUTHENTICATION_CAPABILITIES.DISABLE_AAA | EOLE_AUTHENTICATION_CAPABILITIES.NO_CUSTOM_MARSHAL,
                                               IntPtr.Zero); //reserved for future use

            // Any non-zero HRESULT counts as failure, including success codes other than S_OK;
            // ToString("X") prints the raw bits, so E_INVALIDARG shows as "80070057". Throwing
            // here means the service object is never created.
            if (hResult != 0)
            {
                throw new ApplicationException("CoIntializeSecurity failed w/err 0x" + hResult.ToString("X"));
            }

        }

        //
        // LogWriter for all objects. 
        //
        internal static FilteredCircularFileLogWriter LogWriter
        {
            get
            {
                return logWriter;
            }
        }

        protected override void OnStart(string[] args)
        {
            // The writer is created before anything reports; until it exists, Logger drops every
            // message.
            InitializeLogger();

            Logger.Report("Service starting...", Severity.Information, Category.Service | Category.Broker);
            // CoResumeClassObjects inside this call makes the factories reachable to clients
            // before the singletons below are assigned; only the event set at the end of OnStart
            // marks the singletons as built.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                RegisterAllServiceCoClassObjects();
            CreateAllServiceFunctionalSingletonObjectsAndBindThemTogether();
            Logger.Report("Service started", Severity.Information, Category.Service | Category.Broker);

            //
            // notify COMMethods
            //

            serviceIsStartedThreadEvent.Set();
        }

        protected override void OnStop()
        {
            Logger.Report("Service stopping...", Severity.Information, Category.Service | Category.Broker);
            // Only the registrations are undone; the singletons, the log writer and the
            // already-set event keep their state.
            RevokeAllCoClassObjectsRegistration();
            Logger.Report("Service stopped", Severity.Information, Category.Service | Category.Broker);
        }


        private void InitializeLogger()
        {
            // Any failure leaves logWriter null instead of stopping the start, and every Logger
            // call then reports nothing.
            try
            {
                logWriter = new FilteredCircularFileLogWriter(@"HKEY_LOCAL_MACHINE\SOFTWARE\RENDARIO\AccountManager\Logging");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// There is no COM here: a client reaches the objects that the class factories hand out in
        /// its own process. When no service in that process has made them, its first use makes them.
        /// </summary>
        internal static void CreateClassObjectsOnFirstUse()
        {
            // The lock makes concurrent first uses wait for a single build; WaitOne(0) polls
            // without blocking, so a second caller, or any caller after OnStart set the event,
            // returns without rebuilding.
            lock (serviceIsStartedThreadEvent)
            {
                if (serviceIsStartedThreadEvent.WaitOne(0))
                    return;
                CreateAllServiceFunctionalSingletonObjectsAndBindThemTogether();
                serviceIsStartedThreadEvent.Set();
            }
        }

        private static void CreateAllServiceFunctionalSingletonObjectsAndBindThemTogether()
        {
            // Construction follows the dependencies: UserAccounts comes first because the accessor
            // and FeaturePolices take it, and FeaturePolices is built before OperatingModeControl.
            userAccountsInstance = new UserAccounts(new Logger(Originator.UserAccounts));
            userAccountManagerAccessorInstance = new UserAccountManagerAccessor(new Logger(Originator.UserAccounts), userAccountsInstance);
            featurePolicesInstance = new FeaturePolices(new Logger(Originator.FeaturePolices), userAccountsInstance);

            operatingModeControlInstance = new OperatingModeControl(new Logger(Originator.OperatingMode), featurePolicesInstance);
            // FeaturePolices and OperatingModeControl refer to each other, so one reference goes
            // to a constructor and the other is set afterwards; the same pattern links
            // _ServiceTools back into OperatingModeControl.
            featurePolicesInstance.ConnectToOperatingModeControl(operatingModeControlInstance);

            serviceToolsInstance = new _ServiceTools(new Logger(Originator.ServiceTools), featurePolicesInstance);

            operatingModeControlInstance.SetReferenceToServiceTools(serviceToolsInstance);
        }

        private void RegisterAllServiceCoClassObjects()
        {
            // Object OperatingModeControl
            Guid guidOperatingModeControl = new Guid("{33CA0679-4DDE-41AC-B68B-F8143561099D}");

            // Object UserAccounts
            Guid guidUserAccounts = new Guid("{7CB56116-4781-4EE7-ADE4-723987CE1426}");

            // Object FeaturePolices
            Guid guidFeaturePolices = new Guid("{94E1EBEB-359B-4161-90F5-17A2500AC3AD}");

            // Object ServiceTools
            Guid guidServiceTools = new Guid("{87F00F49-E2EA-45AE-B497-BAA316C6C6E7}");

            // Object UserAccountManagerAccessorObj
            Guid guidUserAccountManagerAccessor = new Guid("{280BDB95-5020-44D3-B099-FA9098529D16}");

            // LOCAL_SERVER serves out-of-process clients, MULTIPLEUSE lets one factory serve every
            // activation, and SUSPENDED hides the factory from activation until
            // CoResumeClassObjects, so all five factories become available at once. A failing
            // registration throws before the later ones are attempted.
            int hResult = COMNative.CoRegisterClassObject(ref guidOperatingModeControl, new OperatingModeControlClassFactory(),
                                                    CLSCTX.LOCAL_SERVER, REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, out _cookieOperatingModeControlObj);

            if (hResult != 0)
            {
                throw new ApplicationException("CoRegisterClassObject for object OperatingModeControl failed w/err 0x" + hResult.ToString("X"));
            }

            hResult = COMNative.CoRegisterClassObject(ref guidUserAccounts, new UserAccountsClassFactory(),
                                                    CLSCTX.LOCAL_SERVER, REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, out _cookieUserAccountsObj);

            if (hResult != 0)
            {
                throw new ApplicationException("CoRegisterClassObject for object UserAccounts failed w/err 0x" + hResult.ToString("X"));
            }

            hResult = COMNative.CoRegisterClassObject(ref guidFeaturePolices, new FeaturePolicesClassFactory(),
                                                    CLSCTX.LOCAL_SERVER, REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, out _cookieFeaturePolicesObj);

            if (hResult != 0)
            {
                throw new ApplicationException("CoRegisterClassObject for object FeaturePolices failed w/err 0x" + hResult.ToString("X"));
            }

            hResult = COMNative.CoRegisterClassObject(ref guidServiceTools, new ServiceToolsClassFactory(),
                                                    CLSCTX.LOCAL_SERVER, REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, out _cookieServiceToolsObj);

            if (hResult != 0)
            {
                throw new ApplicationException("CoRegisterClassObject for object ServiceTools failed w/err 0x" + hResult.ToString("X"));
            }

            hResult = COMNative.CoRegisterClassObject(ref guidUserAccountManagerAccessor, new UserAccountManagerAccessorClassFactory(),
                        CLSCTX.LOCAL_SERVER, REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, out _cookieUserAccountManagerAccessorObj);

            if (hResult != 0)
            {
                throw new ApplicationException("CoRegisterClassObject for object UserAccountManagerAccessor failed w/err 0x" + hResult.ToString("X"));
            }

            // Resuming releases all suspended registrations together; on failure, every cookie set
            // so far is revoked before throwing.
            hResult = COMNative.CoResumeClassObjects();
            if (hResult != 0)
            {
                //the strategy here is all or nothing. since resuming the class objects failed we deregister all classes
                RevokeAllCoClassObjectsRegistration();
                throw new ApplicationException("CoResumeClassObjects failed w/err 0x" + hResult.ToString("X"));
            }
        }

        private void RevokeAllCoClassObjectsRegistration()
        {
            // Each revoke is guarded by its cookie, so this works after a partial registration and
            // when OnStop runs off Windows, where nothing was registered.
            if (_cookieOperatingModeControlObj != 0)
                COMNative.CoRevokeClassObject(_cookieOperatingModeControlObj);

            if (_cookieUserAccountsObj != 0)
                COMNative.CoRevokeClassObject(_cookieUserAccountsObj);

            if (_cookieFeaturePolicesObj != 0)
                COMNative.CoRevokeClassObject(_cookieFeaturePolicesObj);

            if (_cookieServiceToolsObj != 0)
                COMNative.CoRevokeClassObject(_cookieServiceToolsObj);

            if (_cookieUserAccountManagerAccessorObj != 0)
                COMNative.CoRevokeClassObject(_cookieUserAccountManagerAccessorObj);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = myServiceName;
        }
    }
}
