/*
 * Declares a COM import class wrapping the COM object with this GUID; calls pass through the
 * runtime to that object, and events come through the named source interface.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComSourceInterfaces("IomOpticsRCW.INormalizationEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("fc52dad2-58d3-4722-accf-0770fcd86adb"), ComImport]
    public class CoNormalizationClass : INormalization, CoNormalization, INormalizationEvents_Event
    {
        /// <summary>
        /// The array is marshaled as a COM SAFEARRAY of VT_I4, so each enum value crosses as a
        /// 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Execute([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] enNormalization[] val);
    }
}
