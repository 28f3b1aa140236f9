/*
 * Declares an IUnknown-only callback interface like the acquisition one, but its data blocks are
 * 64-bit ulong values. Each call passes sampleStart, sampleCount, an end flag and the array, which
 * is marshaled as a SAFEARRAY by default.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("FCEA98F0-5647-4138-BD98-6ACEAB8D1201")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdsTraceAcquisition
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDataChanged(long sampleStart, int sampleCount, bool endOfRecording, ulong[] dataArray);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnScanStopped();
    }
}
