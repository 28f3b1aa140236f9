/*
 * Declares a dual COM interface for polygon patterns. Besides Clone, it exposes read-only
 * parameter objects for overlap and pitch on each axis, scan direction and scan type, plus the
 * collection of pattern points.
 */
namespace Rendario.XT.ViewServer.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("48772240-38D5-474D-B621-86420C96F50A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPatternPolygonEx : IPatternShapeEx
    {
        /// <summary>
        /// Clone uses dispatch ID 0x12, the same as on the polyline interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rendario.XT.Instrument.gen.IPatternShape Clone();
        /// <summary>
        /// Each getter returns a ParameterFloat object rather than a raw float value.
        /// </summary>
        Rendario.XT.Common.gen.ParameterFloat OverlapX { get; }
        Rendario.XT.Common.gen.ParameterFloat OverlapY { get; }
        Rendario.XT.Common.gen.ParameterFloat PitchX { get; }
        Rendario.XT.Common.gen.ParameterFloat PitchY { get; }
        Rendario.XT.Instrument.gen.ParameterScanDirection ScanDirection { get; }
        Rendario.XT.Instrument.gen.ParameterPolygonScanType ScanType { get; }
        Rendario.XT.Instrument.gen.PatternPoints Points { get; }
    }
}
