/*
 * Wraps a COM reduced-area settings object with paired getters and setters for resolution and
 * position. Each getter returns its values through out parameters, and each call is forwarded by
 * the runtime to the COM object.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("A961353C-E7D9-497B-BD25-FBC9656A4973")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IReducedAreaSettingsEvents\0\0")]
    public class ReducedAreaSettingsClass : IReducedAreaSettings, ReducedAreaSettings, IReducedAreaSettingsEvents_Event
    {
        /// <summary>
        /// Width, Height and Depth come back in one call; SetResolution takes them in the same
        /// order.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        public virtual extern void GetResolution([Out()] out int Width, [Out()] out int Height, [Out()] out int Depth);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void SetResolution([InAttribute()] int Width, [InAttribute()] int Height, [InAttribute()] int Depth);
        /// <summary>
        /// Arguments run Left, Right, Top, Bottom, not in the Top, Left, Bottom, Right field order
        /// of ReducedAreaRect.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern void GetPosition([Out()] out double Left, [Out()] out double Right, [Out()] out double Top, [Out()] out double Bottom);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void SetPosition([InAttribute()] double Left, [InAttribute()] double Right, [InAttribute()] double Top, [InAttribute()] double Bottom);

    }
}
