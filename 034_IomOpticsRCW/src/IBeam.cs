/*
 * Declares a COM vtable interface that turns an intensity into a beam diameter for the given
 * DiameterIntensityParameters, plus a call that reports, as a bool, whether that conversion is
 * supported.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("83328A22-FCAA-43B3-8FCA-5C0B89B93996")]
    public interface IBeam
    {
        /// <summary>
        /// The runtime supplies this stub and forwards the call to COM. PreserveSig is not set, so
        /// a failing HRESULT is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double ConvertIntensityToBeamDiameter([In] double Intensity, [In] DiameterIntensityParameters opticsState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsConvertIntensityToBeamDiameterSupported();
    }
}
