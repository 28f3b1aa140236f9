// Stands in for IIonBeam of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Exposes ion-beam queries as parameterized getters: expected current and diameter, computed
    /// either from spot and aperture diameter or from a beam current index, plus measured current
    /// and the defining aperture diameter for an index. The HV control is exposed as a property,
    /// yet every getter takes HV as a plain double, so a caller can query at any HV value rather
    /// than only the present setting.
    /// </summary>
    public interface IIonBeam
    {
        /// <summary>
        /// SpecialName with a get_ prefix marks this as the accessor of a property that takes
        /// arguments, which C# can only declare as a method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [SpecialName]
        double get_ExpectedBeamDiameter([In] double HV, [In] double Spot, [In] double ApertureDiameter);

        /// <summary>
        /// Takes only the beam current index; there is no HV argument.
        /// </summary>
        [SpecialName]
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_BeamDefinitionApertureDiameter([In] int BeamCurrentIndex);

        /// <summary>
        /// Index-based counterpart of get_ExpectedBeamCurrent: BeamCurrentIndex replaces the spot
        /// and aperture diameter pair.
        /// </summary>
        [SpecialName]
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_ExpectedBeamCurrentForBCIndex([In] double HV, [In] int BeamCurrentIndex);

        /// <summary>
        /// Index-based counterpart of get_ExpectedBeamDiameter.
        /// </summary>
        [DispId(32)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_ExpectedBeamDiameterForBCIndex([In] double HV, [In] int BeamCurrentIndex);

        /// <summary>
        /// Aperture is chosen by index here, not by diameter as in the expected-value getters.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        double get_MeasuredBeamCurrent([In] double HV, [In] int ApertureIndex);

        /// <summary>
        /// Needs both a beam current index and an aperture index.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        double get_MeasuredBeamCurrentForBCIndex([In] double HV, [In] int BeamCurrentIndex, [In] int ApertureIndex);
        /// <summary>
        /// A control item rather than a double, unlike the HV arguments above.
        /// </summary>
        ControlItemFloat HV { get; }

        /// <summary>
        /// DispId 23 is declared after 35; dispatch by id does not depend on declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [SpecialName]
        double get_ExpectedBeamCurrent([In] double HV, [In] double Spot, [In] double ApertureDiameter);
    }
}
