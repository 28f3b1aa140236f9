/*
 * Declares a COM interface with a single read-only integer property, MaximumNumberOfBins, which is
 * fetched from the native object on each read.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C7F2DCBD-0D09-48E5-B88F-1C86467B9F25"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IEelsInformation
    {
        [DispId(0x60020000)]
        int MaximumNumberOfBins { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
