using System;
using Microsoft.Win32;

namespace InternalServiceStuff
{
    /// <summary>
    /// Called from the classes' COM register functions while the assembly registers: turns the
    /// in-process entry that registration writes into one served by the local service.
    /// </summary>
    internal static class COMHelper
    {
        public static void RegasmRegisterLocalService(Type t, Guid appId, string serviceName)
        {
            string appIdText = appId.ToString("B").ToUpperInvariant();
            using (RegistryKey clsid = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + t.GUID.ToString("B").ToUpperInvariant()))
            {
                clsid.DeleteSubKeyTree("InprocServer32", false);
                clsid.SetValue("AppID", appIdText);
            }
            using (RegistryKey app = Registry.ClassesRoot.CreateSubKey(@"AppID\" + appIdText))
            {
                app.SetValue("", serviceName);
                app.SetValue("LocalService", serviceName);
            }
        }

        public static void RegasmUnregisterLocalService(Type t, Guid appId)
        {
            Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + t.GUID.ToString("B").ToUpperInvariant(), false);
            Registry.ClassesRoot.DeleteSubKeyTree(@"AppID\" + appId.ToString("B").ToUpperInvariant(), false);
        }
    }
}
