/*
 * Declares a COM interface bound by vtable through IUnknown (InterfaceType 1), not IDispatch. Its
 * four calls pass doubles to the native object or receive one back through an out parameter, and
 * their declaration order fixes the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("8766281E-1D80-4093-9EF5-F5F812293D8D")]
    [TypeLibType((short)256)]
    [InterfaceType((short)1)]
    public interface ITemperatureStageHumidityCalibration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Calibrate([In] double dTemperature, [In] double dPressure);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Restore();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOffset(out double dOffset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOffset([In] double dOffset);
    }
}
