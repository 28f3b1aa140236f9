/*
 * Declares three parameterless commands bound only through the IUnknown vtable, so their order
 * must be kept. A failure HRESULT from the object surfaces as a managed exception.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("68D3E560-7F75-4EF1-BCF4-95A038514890")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdsProcessorControl
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FactoryReset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetStaticParameters();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportParameterSnapshot();
    }
}
