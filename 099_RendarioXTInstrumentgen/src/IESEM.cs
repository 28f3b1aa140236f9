/*
 * Extends IDetector with two voltage controls. Each is handed back as a ControlItemFloat interface
 * pointer through an out parameter, and their dual vtable slots follow the IDetector members in
 * declaration order.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("ED8D04F2-493D-482E-AFB8-1B211F857EB1")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IESEM : IDetector
    {

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnhancedContrastVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat EnhancedContrast);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ModeVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Mode);
    }
}
