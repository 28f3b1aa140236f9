/*
 * Managed face of a COM coclass with no method bodies. Each extern call is forwarded by the
 * runtime to the native object, and a failed call surfaces as an exception. Axis sets go in and
 * come back out as CoordinateMask values. With ClassInterfaceType.None, callers reach the object
 * only through its listed interfaces, and the event interface named in ComSourceInterfaces lets
 * managed handlers subscribe.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("8C005907-78E0-4832-A5AF-E6F0E94F8CE6")]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IBulkStageDeviceEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public partial class BulkStageDeviceClass : IBulkStageDevice, BulkStageDevice, IBulkStageDeviceEvents_Event {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern CoordinateMask GetHomedAxes();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern CoordinateMask GetHomeableAxes();
        
        /// <summary>
        /// The mask is in-only, and GetHomeableAxes and GetHomedAxes return the same CoordinateMask
        /// type, so a caller can compare the masks before asking for homing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void HomeAxes([InAttribute()] CoordinateMask mask);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern CoordinateMask GetLockedAxes();
        
        /// <summary>
        /// GetLockedAxes returns the same type, so changing one axis means reading the current
        /// mask, adjusting it and passing the whole mask back here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetLockedAxes([InAttribute()] CoordinateMask lockedAxes);
    }
}
