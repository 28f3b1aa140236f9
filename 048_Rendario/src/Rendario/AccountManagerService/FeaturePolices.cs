using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rendario.AccountManagerService
{
    /// <summary>
    /// COM-visible entry point for feature policies. The policy list is rebuilt from the registry
    /// on every call and nothing is cached.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid(FeaturePolices.ClassId)]
    [ComVisible(true)]
    public class FeaturePolices : IFeaturePolices
    {
        Logger logger;
        UserAccounts accounts;
        OperatingModeControl operatingMode;

        const string _alluser = "all";
        public const string ClassId = "94E1EBEB-359B-4161-90F5-17A2500AC3AD";

        internal FeaturePolices(Logger _logger, UserAccounts _accounts)
        {
            logger = _logger;
            accounts = _accounts;
        }

        /// <summary>
        /// Must be called before IsFeatureAllowed meets a ServiceMode policy, because operatingMode
        /// is read there without a null check.
        /// </summary>
        internal void ConnectToOperatingModeControl(OperatingModeControl _operatingMode)
        {
            operatingMode = _operatingMode;
        }

        public IFeaturePolice[] Features
        {
            get
            {
                return GetListOfFeature().ToArray();
            }
        }

        public IFeaturePolice FeatureByName(string featureName)
        {
            return GetFeaturePolice(featureName);
        }

        public bool IsFeatureAllowed(string featureName, out string errorMessage)
        {
            return CheckFeaturePolices(featureName, out errorMessage);
        }

        /// <summary>
        /// Only NameAndPassword protection is handled here. None, ServiceMode and Unknown all fall
        /// to the "not supported" branch.
        /// </summary>
        public bool IsFeatureAllowedWithGivenNamePassword(string featureName, string givenName, string givenPassword, out string errorMessage)
        {
            IFeaturePolice featurePolice = GetFeaturePolice(featureName);

            if (featurePolice == null)
            {
                errorMessage = "Feature Police '" + featureName + "' does not exist";
                return false;
            }

            switch (featurePolice.Protection)
            {
                case FeatureProtectionType.NameAndPassword:
                    if (CheckCredentials(givenName, givenPassword))
                    {
                        // Credentials are checked before list membership, so a wrong password
                        // gives the credential message even for a listed user. Both sides are
                        // lower-cased, and an "all" entry in any case admits every user whose
                        // credentials check out.
                        if (featurePolice.AllowedForUsers.Select((str) => { return str.ToLower(); }).ToArray().Contains(givenName.ToLower()) ||
                            featurePolice.AllowedForUsers.Select((str) => { return str.ToLower(); }).ToArray().Contains(_alluser))
                        {
                            errorMessage = "";
                            return true;
                        }
                        else
                        {
                            errorMessage = "User do not have permission to run service tool.";
                            return false;
                        }
                    }
                    else
                    {
                        errorMessage = "Your user name or password did not match.";
                        return false;
                    }
                default:
                    errorMessage = "Protection type is not supported.";
                    return false;
            }
        }

        /// <summary>
        /// Name match is case-insensitive. Returns null when no policy matches, and throws if
        /// featureName is null while any policy exists.
        /// </summary>
        private IFeaturePolice GetFeaturePolice(string featureName)
        {
            // find though logon registry key
            var temp = GetListOfFeature().Find((featurePolice) =>
            {
                return featurePolice.Name.ToLower() == featureName.ToLower();
            });

            return temp;
        }

        /// <summary>
        /// Returns an empty list when the registry lookup fails.
        /// </summary>
        private List<IFeaturePolice> GetListOfFeature()
        {
            List<string> foundfeaturepolices = new List<string>();
            // find though logon registry key
            List<IFeaturePolice> featurepolices = new List<IFeaturePolice>();
            if (RegistryHelper.GetListOfFeaturePolices(out foundfeaturepolices))
            {
                foreach (var item in foundfeaturepolices)
                {
                    featurepolices.Add(new FeaturePolice(item));
                }
            }

            return featurepolices;
        }

        private bool CheckCredentials(string givenName, string givenPassword)
        {
            return accounts.CheckCredentials(givenName, givenPassword);
        }

        private bool CheckBackDoor()
        {
            SwFeatureLicensingNET.SwFeatureLicensingEngine license = new SwFeatureLicensingNET.SwFeatureLicensingEngine();
            return license.IsBackDoorOpened();
        }

        /// <summary>
        /// Unlike FeatureByName, this lookup compares names case-sensitively, so "Tool" and "tool"
        /// are different policies here.
        /// </summary>
        private bool CheckFeaturePolices(string featureName, out string errorMessage)
        {
            var featurePolices = GetListOfFeature();
            IFeaturePolice existingFeaturePolice = featurePolices.Find((featurePolice) =>
            {
                return featurePolice.Name == featureName;
            });

            if (existingFeaturePolice == null)
            {
                errorMessage = "Feature Police '" + featureName + "' does not exist";
                return false;
            }

            switch (existingFeaturePolice.Protection)
            {
                case FeatureProtectionType.None:
                    // open/everyone go go go
                    {
                        errorMessage = "";
                        return true;
                    }
                case FeatureProtectionType.ServiceMode:
                    {
                        // Only Service mode grants access. Every other mode returns "Switch to
                        // ServiceMode.".
                        OperatingMode operatingmode = operatingMode.Mode;

                        switch (operatingmode)
                        {
                            case OperatingMode.Service:
                                {
                                    errorMessage = "";
                                    return true;
                                }
                            default:
                                {
                                    errorMessage = "Switch to ServiceMode.";
                                    return false;
                                }
                        }
#pragma warning disable CS0162
                    }
                default:
                    {
                        if(CheckBackDoor())
                        {
                            errorMessage = "";
                            return true;
                        }
                        else
                        {
                            errorMessage = "Protection type is not supported.";
                            return false;
                        }
                    }
#pragma warning restore CS0162
            }
        }

        /// <summary>
        /// Called at registration. The same guid and name are passed by every COM class of this
        /// service, so they must change together.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            try
            {
                COMHelper.RegasmRegisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"), "CyviNia");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw ex;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComUnregisterFunction]
        public static void Unregister(Type t)
        {
            try
            {
                COMHelper.RegasmUnregisterLocalService(t, new Guid("64287DAD-DA3A-4461-A7DE-C5330896109C"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw ex;
            }
        }
    }

    /// <summary>
    /// Always hands out the one shared COMService.featurePolicesInstance and never creates a new
    /// object.
    /// </summary>
    internal class FeaturePolicesClassFactory : IClassFactory
    {
        private const int CLASS_E_NOAGGREGATION = -2147221232;
        private const int E_NOINTERFACE = -2147467262;
        private const string IUnknown_IID = "00000000-0000-0000-C000-000000000046";

        public int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            if (pUnkOuter != IntPtr.Zero)
                Marshal.ThrowExceptionForHR(CLASS_E_NOAGGREGATION);


            // Only the class id or IUnknown is accepted, and any other riid throws E_NOINTERFACE.
            // WaitOne has no timeout, so activation blocks until the service signals startup.
            if (riid == new Guid(FeaturePolices.ClassId) || riid == new Guid(IUnknown_IID))
            {
                // create COM OUT param 
                // wait until service is running
                COMService.serviceIsStartedThreadEvent.WaitOne();
                // send to client
                ppvObject = Marshal.GetComInterfaceForObject(COMService.featurePolicesInstance, typeof(IFeaturePolices));
            }
            else
            {
                Marshal.ThrowExceptionForHR(E_NOINTERFACE);
            }
            return 0;
        }

        /// <summary>
        /// No-op, so client lock requests have no effect on server lifetime.
        /// </summary>
        public int LockServer(bool fLock)
        {
            return 0;
        }
    }

}
