/*
 * Wraps a creatable COM statistics object. Managed code can set the Area rectangle, the histogram
 * size and the sample ratio, and can read the minimum, maximum, average, range bounds, sum of
 * squares and a histogram profile. Every read is a fresh call into the COM object, with no managed
 * caching. Apart from Disconnect, all members are explicit IStat implementations, so callers reach
 * them only through an IStat reference. Subscriptions made through _IStatEvents_Event are wired to
 * the object's _IStatEvents event source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
    /// <summary>
    /// The source-interface list is null-separated and names only _IStatEvents.
    /// </summary>
    [ComSourceInterfaces("Rendario.Imaging.gen._IStatEvents\0\0")]
    [Guid("D1B94EA7-1E13-47FF-AB1C-CE22D6D52200")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class StatClass : IStat2, Stat, _IStatEvents_Event
    {
        /// <summary>
        /// Disconnect is exposed publicly under dispatch ID 1004 and also as the explicit IStat
        /// member below. Both forward to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        public virtual extern void Disconnect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IStat.Disconnect();

        extern double IStat.Minimum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern double IStat.Maximum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern double IStat.Average
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern double IStat.RangeMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern double IStat.RangeMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern int IStat.HistogramSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The histogram comes back as a COM interface reference typed as Profile.
        /// </summary>
        extern Profile IStat.Histogram
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Area takes and returns a COM interface pointer, so a rectangle assigned here is
        /// marshaled as an interface and not copied by value.
        /// </summary>
        extern IRectangle IStat.Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        extern double IStat.SumSquares
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern int IStat.SampleRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
