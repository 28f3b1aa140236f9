/*
 * Coclass that supplies spectra for a chosen enScanMode. Counts come back as uint arrays, and
 * metadata or dynamic info arrives as COM interfaces through out parameters. GetSpectrumBasicInfo
 * returns only the totals without the array. The spectrum mask is set and cleared separately for
 * each mode. Reset and the event interface in ComSourceInterfaces complete the surface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("A0711652-5BEC-4576-82B8-3678E59FDF22")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IColorSemEdsSourceEvents\0\0")]
    public partial class CoColorSemEdsSourceClass : IColorSemEdsSource, CoColorSemEdsSource, IColorSemEdsSourceEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// The array is the return value, and the metadata object comes back in the out parameter.
        /// CoColorSemEmsaUtilsClass.CreateEmsaFromSpectrum accepts both.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint[] GetSpectrum([InAttribute()] enScanMode Mode, [MarshalAsAttribute(UnmanagedType.Interface)] out CoColorSemSpectrumMetadata metadata);
        
        /// <summary>
        /// TotalCounts is a ulong, so it can exceed the range of any single uint bin.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSpectrumBasicInfo([InAttribute()] enScanMode Mode, out ulong TotalCounts, out double AcquisitionTime);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint[] GetSpectrumDynamicInfo([InAttribute()] enScanMode Mode, [MarshalAsAttribute(UnmanagedType.Interface)] out CoColorSemSpectrumDynamicInfo info);
        
        /// <summary>
        /// Works like GetSpectrum but takes a uint binning factor as input.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern uint[] GetSpectrumBinned([InAttribute()] enScanMode Mode, [InAttribute()] uint binning, [MarshalAsAttribute(UnmanagedType.Interface)] out CoColorSemSpectrumMetadata metadata);
        
        /// <summary>
        /// Width and Height are passed by value. The mask array uses default COM array marshalling
        /// and is marked in-only, so changes made in native code are not copied back.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetSpectrumMask([InAttribute()] enScanMode Mode, uint Width, uint Height, [InAttribute()] uint[] mask);
        
        /// <summary>
        /// Clears only the mask of the given mode. A mask set for another mode stays in place.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSpectrumMask([InAttribute()] enScanMode Mode);
    }
}
