using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;
using System.Runtime.InteropServices;

namespace Rendario.AccountManagerService
{
    /// <summary>
    /// COM class factory for _ServiceTools. It works exactly like OperatingModeControlClassFactory,
    /// but hands out the shared serviceToolsInstance.
    /// </summary>
    class ServiceToolsClassFactory : InternalServiceStuff.IClassFactory
    {
        public int CreateInstance(IntPtr pUnkOuter,
            ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            // Aggregation is refused. The thrown exception means S_OK is reached only for a
            // supported interface.
            if (pUnkOuter != IntPtr.Zero)
            {
                Marshal.ThrowExceptionForHR(COMNative.CLASS_E_NOAGGREGATION);
            }
            // Dieser .NET Dienst bietet COM nur eine .NET Klasse an, welche schlussendlich
            // nur ein Interface benützt.
            if (riid == new Guid("87F00F49-E2EA-45AE-B497-BAA316C6C6E7") || riid == new Guid(COMNative.GuidIUnknown))
            {
                // Vom main-thread wird ein Event-Kommando erzeugt,
                // welches erst abgearbeitet wird, nachdem die
                // 'Instanz' erzeugt wurde (ist bei .NET COM Providern so).
                // Deshalb auf dieses Event des Services warten,
                // welches nach der Erzeugung der 'Instanz'
                // eingegeben wird.
                COMService.serviceIsStartedThreadEvent.WaitOne();

                // Waits for the service start event first. Without it, the shared instance could
                // still be missing when the interface is created.
                ppvObject = Marshal.GetComInterfaceForObject(COMService.serviceToolsInstance, typeof(Interface.IServiceTools));
            }
            else
            {
                Marshal.ThrowExceptionForHR(COMNative.E_NOINTERFACE);
            }
            return COMNative.S_OK;
        }
        /// <summary>
        /// The lock request is ignored and always reports success.
        /// </summary>
        public int LockServer(bool fLock)
        {
            // Not implemented!
            return COMNative.S_OK;
        }
    }
}
