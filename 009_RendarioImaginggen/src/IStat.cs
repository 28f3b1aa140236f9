/*
 * Declares the dual COM interface for reading statistics from the COM object. Minimum, Maximum,
 * Average, RangeMin, RangeMax and SumSquares are read-only doubles, and Histogram returns a
 * Profile. HistogramSize, Area and SampleRatio can be both set and read. Each accessor forwards
 * under its property's dispatch id, numbered 1 to 10 in declaration order after the redeclared
 * Disconnect.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Rendario.Imaging.gen
{
    [ComImport]
    [Guid("3971B41C-66E4-4EFA-87E4-29DDD6072530")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IStat : IRawImageFilter
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        new void Disconnect();

        [DispId(1)]
        double Minimum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        double Maximum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        double Average
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        double RangeMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        double RangeMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// One of the three settable properties. Its getter and setter share dispatch id 6, as each
        /// property pair here shares a single id.
        /// </summary>
        [DispId(6)]
        int HistogramSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returned as a Profile interface pointer, the same type the IProfiler calls return.
        /// </summary>
        [DispId(7)]
        Profile Histogram
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Passes an IRectangle interface pointer in both directions, as IFFT.Area does.
        /// </summary>
        [DispId(8)]
        IRectangle Area
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Getter only, like Minimum through RangeMax, so assigning it does not compile.
        /// </summary>
        [DispId(9)]
        double SumSquares
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }

        /// <summary>
        /// An int with no range check on this side, so any value set here goes straight to the COM
        /// object.
        /// </summary>
        [DispId(10)]
        int SampleRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
    }
}
