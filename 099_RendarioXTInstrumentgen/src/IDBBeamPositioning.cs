/*
 * Dual COM interface for moving and tracking to Position targets, acting on ImagePos image
 * positions, converting between coordinate systems, and setting alignment and compensation.
 * Structs go to the native side by reference, and results return through out parameters.
 * Late-bound callers use DispIds while early-bound ones use declaration order, so that order must
 * match the native vtable.
 */
using Rendario.XT.Common.gen;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("A644DF39-20C5-458C-A564-D77CF88BA02A")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDBBeamPositioning
    {
        /// <summary>
        /// Returns the target actually used, an expected duration in seconds and an int Limited
        /// result alongside the requested Target.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Move([In] ref Position Target, [In] int Flags, out Position ActualTarget, out float ExpectedTimeInSeconds, out int Limited);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void StartTrack([In] ref Position TargetAfter1Sec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ImageGet([In] ref ImagePos Position, [In] int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ImageTrack([In] ref ImagePos Position);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ImageShift([In] ref ImagePos Position);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void ImageAlign([In] ref Position Pos1, [In] ref Position Pos2, [In] int AxesMask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void ResetBeamShift([In] bool bCompensate);

        /// <summary>
        /// Turns an ImagePos into a Position in the chosen system, while ConvertCoordinates at
        /// DispId 10 converts an existing Position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ImageConvert([In] ref ImagePos ImagePosition, [In] enCoordinateSystemType System, out Position Converted);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetPosition([In] enPositionType PosType, [In] enCoordinateSystemType System, out Position Pos);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void ConvertCoordinates([In] enCoordinateSystemType System, [In] ref Position Pos, out Position Converted);

        /// <summary>
        /// Both arrays name parameter 0, Points, as their element count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetUserAlignment([In] int Points, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] ImagePos[] Specimen, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 3)] ImagePos[] UserUnit);

        /// <summary>
        /// Omitting Compensate passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SetCompensation([In] ref Position Compensation, [In] bool Compensate = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void GetCompensation(out Position Compensation);

        /// <summary>
        /// DispIds jump from 13 to 21, 22, 40 and 41; dispatch uses these numbers, while vtable
        /// slots follow declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void LoadStageMapData();

        /// <summary>
        /// An omitted CallType becomes ctAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void RotateCompucentric([In] double Rotation, [In] bool Relative, [In] enCallType CallType = enCallType.ctAsync);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void CoupleZToFWD();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void HeightMapInvalidate();
    }
}
