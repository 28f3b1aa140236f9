/*
 * Exposes the high-resolution optical navigation mode as a single enHiResOpticalNavigationMode
 * property that can be read and written through a dual COM interface.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5CEBC4AD-1A99-4EBB-B582-B6EEF273032C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    [TypeLibType(4160)]
    public interface IHiResOpticalNavigationMode
    {
        /// <summary>
        /// The property and both of its accessors share DispId 1, so late-bound get and put calls
        /// reach the same member.
        /// </summary>
        [DispId(1)]
        enHiResOpticalNavigationMode HiResOpticalNavigationMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
    }
}
