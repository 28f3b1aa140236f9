/*
 * Declares the illumination side of the optics: gun and beam alignment shifts, tilts and pivot
 * points, condenser and C2 crossover modes, the condenser stigmator, spot size, intensity, probe
 * and illumination modes, Stem focus and defocus, and aperture sizes and names. Most members are
 * read-write properties. Several values come in two forms, such as the spot-size range and Stem
 * defocus. Boolean flags such as HasCondenserStigmator, IsIntensityFocusAvailable and
 * SupportsBeamDiameterFromIntensity are declared next to the values they relate to.
 */
using Rendario.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IIllumination
    {
        
        Vector AlignGunShift { get; set; }
        Vector AlignGunTilt { get; set; }
        SizeF BeamAlignmentShift { get; set; }
        SizeF BeamAlignmentTilt { get; set; }
        RangeData<double> BeamConvergenceRange { get; set; }
        double BeamConvergence { get; set; }
        SizeF BeamDeflectionPerpendicularCorrection { get; set; }
        SizeF BeamLowerCorrection { get; set; }
        SizeF BeamShift { get; set; }
        SizeF BeamShiftPivotPoint { get; set; }
        SizeF BeamTiltPivotPoint { get; set; }
        C2CrossoverMode C2Crossover { get; set; }
        CondenserMode CondenserMode { get; set; }
        CondenserSubMode CondenserSubMode { get; set; }
        bool HasCondenserStigmator { get; }
        PointD CondenserStigmator { get; set; }
        /// <summary>
        /// Out-parameter form of the spot-size range; the overload on the next line returns it as a
        /// RangeData&lt;int&gt; instead.
        /// </summary>
        void GetSpotSizeRange(out int minValue, out int maxValue);
        RangeData<int> GetSpotSizeRange();
        Vector GunTiltPivotPoint { get; set; }
        double IlluminatedAreaDiameter { get; set; }
        IlluminationMode IlluminationMode { get; set; }
        double Intensity { get; set; }
        bool IsIntensityZoomEnabled { get; set; }
        double MiniCondenser { get; set; }
        ProbeMode ProbeMode { get; set; }
        /// <summary>
        /// These Stem defocus accessors take an explicit StemFocusMechanism, while the overloads
        /// further down take none; StemFocusStrategy exposes a mechanism value of its own.
        /// </summary>
        double GetStemDefocus(StemFocusMechanism mechanism);
        void SetStemDefocus(double value, StemFocusMechanism mechanism);
        Vector SpotList { get; set; }
        /// <summary>
        /// Declared as uint while GetSpotSizeRange gives int bounds, so code that compares the
        /// index with the range must convert between the two types.
        /// </summary>
        uint SpotSizeIndex { get; set; }
        double StemIntensity { get; set; }
        double StemMagnification { get; set; }
        /// <summary>
        /// Read-only, unlike the settable StemMagnification above it.
        /// </summary>
        int StemMagnificationIndex { get; }
        StemFocusMechanism StemFocusStrategy { get; }
        void SetStemDefocus(double value);
        double GetStemDefocus();
        void SetStemFocus(double value);
        double GetStemFocus();
        /// <summary>
        /// Availability flag declared for IntensityFocus; IntensityDefocus below has a matching
        /// flag and a reset call.
        /// </summary>
        bool IsIntensityFocusAvailable { get; }
        double IntensityFocus { get; set; }
        bool IsIntensityDefocusAvailable { get; }
        double IntensityDefocus { get; set; }
        void ResetIntensityDefocus();
        /// <summary>
        /// Aperture size and name are looked up by mechanism id; the five size properties that
        /// follow are read-only and take no id.
        /// </summary>
        double GetApertureSize(ApertureMechanismId id);
        string GetApertureName(ApertureMechanismId id);
        double C1ApertureSize { get; }
        double C2ApertureSize { get; }
        double C3ApertureSize { get; }
        double ObjApertureSize { get; }
        double SaApertureSize { get; }
        bool HasGunStigmator { get; }
        double C2LensPercentage { get; set; }
        double C3LensPercentage { get; set; }
        /// <summary>
        /// Flag for GetBeamDiameterFromIntensity, which takes an Optics settings value as its
        /// input.
        /// </summary>
        bool SupportsBeamDiameterFromIntensity { get; }
        double GetBeamDiameterFromIntensity(Optics opticsSettings);
    }
}
