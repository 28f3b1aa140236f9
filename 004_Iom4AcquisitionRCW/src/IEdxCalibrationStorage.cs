/*
 * Declares a COM interface for a calibration store. GetCalibrationIds lists the entry identifiers
 * and CreateNewEntry makes a new entry from a name. Those identifiers are then passed back to
 * read, write or remove arrays of gain and offset records for each segment.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is IUnknown-based, the order of its members fixes the vtable slots.
    /// Reordering or inserting members sends calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("4335DA3A-7C84-4AA7-98D3-A513AF118AB9"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEdxCalibrationStorage
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
        CalibrationStorageIdentification[] GetCalibrationIds();
        [MethodImpl(MethodImplOptions.InternalCall)]
        CalibrationStorageIdentification CreateNewEntry([In, MarshalAs(UnmanagedType.BStr)] string calibrationName);
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CalibratedGainOffset[] GetSegmentCalibration([In] CalibrationStorageIdentification identification, [In] int segmentId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSegmentCalibration([In] CalibrationStorageIdentification identification, [In] int segmentId, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] CalibratedGainOffset[] CalibratedGainOffset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCalibrationById([In] CalibrationStorageIdentification calibrationId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAllCalibrations();
    }
}
