// Stands in for IPatternRectangleBaseEx of the Rendario.XT.ViewServer.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;

namespace Rendario.XT.ViewServer.gen
{
    /// <summary>
    /// Inherits IPatternShapeEx and adds the members below; most properties hand back parameter
    /// objects rather than plain numbers, so reading or changing a value goes through that object's
    /// own members.
    /// </summary>
    public interface IPatternRectangleBaseEx : IPatternShapeEx
    {
        /// <summary>
        /// ID is a plain int and Type an enPatternType value, with no parameter object around them.
        /// </summary>
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        enPatternType Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// MarshalAs Interface returns the result as a COM interface pointer of the declared type,
        /// here ParameterDBBeamType; every getter marked the same way below is marshaled alike.
        /// </summary>
        ParameterDBBeamType Beam { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DwellTime and every ParameterFloat getter after it return separate objects, and the
        /// interface itself ties no two of them together.
        /// </summary>
        ParameterFloat DwellTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat CenterX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat CenterY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat Rotation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// GasType is the one string-valued parameter, wrapped in a ParameterString.
        /// </summary>
        ParameterString GasType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat Defocus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// PointCount, PassCount and Sequence are the three integer parameters, each a
        /// ParameterInteger.
        /// </summary>
        ParameterInteger PointCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat RefreshTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat TotalBeamTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterInteger PassCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat LoopTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat TotalTime { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterInteger Sequence { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Enable and EqualPitch are the two ParameterBoolean members.
        /// </summary>
        ParameterBoolean Enable { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Clone returns IPatternShape, not this interface, so a caller that needs the members here
        /// has to cast the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPatternShape Clone();

        /// <summary>
        /// State, like Type, is a bare enum value returned without a parameter object.
        /// </summary>
        enPatternState State { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        ParameterFloat Blur { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat InteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat TotalDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat VolumePerDose { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat SaturationSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Depth and DepthPerPass are separate getters; no division by PassCount happens in this
        /// interface.
        /// </summary>
        ParameterFloat Depth { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat TotalVolumeSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat SaturationCurrentDensity { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat MaximumDosePerArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat VolumeEtchRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat VolumeGasAssistedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat VolumeDoseLimitedRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat TotalLinearSputterRate { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat TotalBeamArea { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat DepthPerPass { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Application is the only member with a setter; both directions marshal a
        /// PatternApplication interface pointer, and In means the assigned value travels only into
        /// the COM object.
        /// </summary>
        PatternApplication Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        ParameterFloat RelativeInteractionDiameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// MinimumBeamCurrent and MaximumHFW are the only double-valued members, read straight as
        /// numbers rather than through ParameterFloat.
        /// </summary>
        double MinimumBeamCurrent { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        double MaximumHFW { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Width and Length are independent ParameterFloat objects; nothing in this interface keeps
        /// them in a fixed ratio.
        /// </summary>
        ParameterFloat Width { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat Length { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ScanDirection and ScanType each come wrapped in their own parameter type, not as a raw
        /// enum.
        /// </summary>
        ParameterRectangularScanDirection ScanDirection { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterRectangularScanType ScanType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// PitchX and PitchY are separate objects and EqualPitch is a third; any coupling between
        /// them is not visible in this interface.
        /// </summary>
        ParameterFloat PitchX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat PitchY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterBoolean EqualPitch { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat Area { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ActualPitchX and ActualPitchY are getters apart from PitchX and PitchY; as with all of
        /// them, only the parameter object is obtained here.
        /// </summary>
        ParameterFloat ActualPitchX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat ActualPitchY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// OverlapX and OverlapY, like the pitch pair, are two separate ParameterFloat objects.
        /// </summary>
        ParameterFloat OverlapX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat OverlapY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ActualOverlapX and ActualOverlapY are read-only, like every member but Application.
        /// </summary>
        ParameterFloat ActualOverlapX { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        ParameterFloat ActualOverlapY { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
