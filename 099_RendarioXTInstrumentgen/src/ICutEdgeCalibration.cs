using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Dual vtable binding, so member order after the IDispatch slots is what the native side uses; the DispIds apply
    /// only to dispatch callers.
    /// </summary>
    [ComImport]
    [Guid("F9286456-DE90-4AB4-8171-C932AF9C2DA9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    public interface ICutEdgeCalibration
    {
        /// <summary>
        /// A record is keyed by HV, aperture index and spot angle; the two offsets are its payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AddRecord([In] double HV, [In] int nApertureIndex, [In] double spotAngle, [In] double offsetX, [In] double offsetY);

        /// <summary>
        /// Returns whether a record matched the key; the offsets are only meaningful when it
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool GetRecord([In] double HV, [In] int nApertureIndex, [In] double spotAngle, out double offsetX, out double offsetY);

        /// <summary>
        /// Takes the same three-part key as AddRecord and GetRecord.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void DeleteRecord([In] double HV, [In] int nApertureIndex, [In] double spotAngle);

        /// <summary>
        /// Removes every record at once, unlike DeleteRecord.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void EraseTable();
    }
}
