/*
 * Declares an IUnknown-only callback interface that reports scan start, scan stop and blocks of
 * 32-bit data. Each data call carries a long sampleStart, an int sampleCount, an end flag and a
 * uint array, which COM marshals as a SAFEARRAY by default.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("00270FF8-031F-4CAC-8676-AD9D587F08DF")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdsEventsAcquisition
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDataChanged(long sampleStart, int sampleCount, bool endOfRecording, uint[] dataArray);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnScanStarted();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnScanStopped();
    }
}
