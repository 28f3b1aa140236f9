/*
 * Declares the optics facade of the instrument: sub-objects for illumination, projection, energy
 * filter, probe corrector and aberration-free image-beam shift, beam blank and unblank calls with
 * a blanked check and a forced blank state, lens normalization, a dose protector switch for a
 * camera, and read-only optical constants.
 */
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
    public interface IOptics
    {
        bool AutoNormalizeEnabled { get; set; }
        double C3ImageDistanceParallelOffset { get; set; }
        bool DeactivateDoseProtector(ICameraDetector doseSensitiveCamera);
        IEnergyFilter Energyfilter { get; }
        IProbeCorrector ProbeCorrector { get; }
        /// <summary>
        /// Returns the 2x2 conversion matrix as four out doubles, xx, xy, yx and yy, rather than as
        /// one object.
        /// </summary>
        void GetImageShiftToBeamShiftConversionMatrix(out double xx, out double xy, out double yx, out double yy);
        IIllumination Illumination { get; }
        void NormalizeLenses(Lenses lenses);
        IProjection Projection { get; }
        IAberrationFreeImageBeamShift AberrationFreeImageBeamShift { get; }
        bool IsBeamBlanked();
        void BlankBeam();
        void UnblankBeam();
        double SphericalAberrationCoefficient { get; }
        ObjectiveLensType ObjectiveLensType { get; }
        Types.ForcedBlankState ForcedBlankState { get; }
    }
}
